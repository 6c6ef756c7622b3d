<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.NewBanMianControl" %>
<table width="100%" border="1" cellspacing="0" bordercolor="#99ccff">
	<tr><td bgcolor="#99ccff"><asp:Label id="lblLanMuName" runat="server"></asp:Label></td></tr>
	<tr><td><asp:Label id="lblLanMuBody" runat="server"></asp:Label></td></tr>
</table>
