<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.NoticeControl" %>
<table width="100%" border="1" cellspacing="0" bordercolor="#99ccff">
	<tr><td bgcolor="#99ccff">公告</td></tr>
	<tr><td><asp:Label id="lblGongGao" runat="server"></asp:Label></td></tr>
</table>
