<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.LinkControl" %>
<table width="100%" border="1" cellspacing="0" bordercolor="#99ccff">
	<tr><td bgcolor="#99ccff">友情链接 <a href="HaveLink.aspx">申请链接</a></td></tr>
	<tr><td><asp:Label id="lblLogoLink" runat="server"></asp:Label></td></tr>
	<tr><td><asp:Label id="lblTextLink" runat="server"></asp:Label></td></tr>
</table>
