<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.NewLanMuControl" %>
<table width="100%" border="1" cellspacing="0" bordercolor="#669933">
	<tr><td bgcolor="#ccff99"><asp:Label id="lblLanMuName" runat="server"></asp:Label></td></tr>
	<tr><td><asp:Label id="lblLanMuBody" runat="server"></asp:Label></td></tr>
</table>
