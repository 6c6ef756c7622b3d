<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.Note" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="TopControl" Src="UserControls/TopControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ButtomControl" Src="UserControls/ButtomControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="NoteHotControl" Src="UserControls/NoteHotControl.ascx" %>
<body>
<uc1:TopControl id="TopControl1" runat="server"></uc1:TopControl>
<table width="100%" border="0" cellpadding="4">
	<tr>
		<td valign="top"><h3>心情日记</h3><asp:Table id="Table3" runat="server" Width="100%"></asp:Table></td>
		<td valign="top" width="25%"><uc1:NoteHotControl id="NoteHotControl1" runat="server"></uc1:NoteHotControl></td>
	</tr>
</table>
<uc1:ButtomControl id="ButtomControl1" runat="server"></uc1:ButtomControl>
</body>
