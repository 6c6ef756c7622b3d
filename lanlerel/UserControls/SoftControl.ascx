<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.SoftControl" %>
<table width="100%" border="1" cellspacing="0" bordercolor="#99ccff">
	<tr><td bgcolor="#99ccff"><a href="Soft.aspx">最新软件</a></td></tr>
	<tr><td><asp:Label id="lblNewNimeSoft" runat="server"></asp:Label></td></tr>
</table>
