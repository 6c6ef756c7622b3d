<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.SoftHotControl" %>
<table width="100%" border="1" cellspacing="0" bordercolor="#ffcccc">
	<tr><td bgcolor="#ffcccc">热点软件</td></tr>
	<tr><td><asp:Label id="lblHot" runat="server"></asp:Label></td></tr>
</table>
