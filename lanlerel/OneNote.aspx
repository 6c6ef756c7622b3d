<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.OneNote" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="TopControl" Src="UserControls/TopControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ButtomControl" Src="UserControls/ButtomControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="NoteHotControl" Src="UserControls/NoteHotControl.ascx" %>
<body>
<form id="Form1" method="post" runat="server">
<uc1:TopControl id="TopControl1" runat="server"></uc1:TopControl>
<table width="100%" border="0" cellpadding="4">
	<tr>
		<td valign="top">
			<h3><asp:Label id="lblTitle" runat="server"></asp:Label></h3>
			<asp:Label id="lblNoteDate" runat="server"></asp:Label><br>
			<asp:Label id="lblNoteTime" runat="server"></asp:Label><br>
			<hr>
			<asp:Label id="lblBody" runat="server"></asp:Label>
			<hr>
			<asp:Button id="Button1" runat="server" Text="扔鸡蛋"></asp:Button><asp:Label id="lblEgg" runat="server"></asp:Label>
			<asp:Button id="Button2" runat="server" Text="送鲜花"></asp:Button><asp:Label id="lblFlower" runat="server"></asp:Label>
			日记编号:<asp:Label id="lblID" runat="server"></asp:Label>
		</td>
		<td valign="top" width="25%"><uc1:NoteHotControl id="NoteHotControl1" runat="server"></uc1:NoteHotControl></td>
	</tr>
</table>
<uc1:ButtomControl id="ButtomControl1" runat="server"></uc1:ButtomControl>
</form>
</body>
