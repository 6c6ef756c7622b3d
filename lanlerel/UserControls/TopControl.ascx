<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.TopControl" %>
<table width="100%" border="0">
	<tr>
		<td width="100"><asp:Label id="lblTheLogo" runat="server"></asp:Label><asp:Label id="lblLogo" runat="server"></asp:Label></td>
		<td><h2><asp:Label id="lblWebName" runat="server"></asp:Label></h2></td>
	</tr>
	<tr>
		<td colspan="2" bgcolor="#99ccff"><asp:Label id="lblMenuList" runat="server"></asp:Label></td>
	</tr>
</table>
<asp:Label id="lblScript" runat="server"></asp:Label>
