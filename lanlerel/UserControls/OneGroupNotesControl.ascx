<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.OneGroupNotesControl" %>
<h3><asp:Label id="lblGroupName" runat="server"></asp:Label></h3>
<asp:Label id="lblNotes" runat="server"></asp:Label>
<table border="0">
	<tr>
		<td>共<asp:Label id="lblNoteTotle" runat="server"></asp:Label>篇 每页<asp:Label id="lblNotePageCount" runat="server"></asp:Label>篇
			第<asp:Label id="lblCurrentPage" runat="server"></asp:Label>页 <asp:Label id="lblid" runat="server" Visible="False"></asp:Label></td>
		<td><asp:ImageButton id="btnFirst" runat="server" ImageUrl="~/images/first.gif" AlternateText="最前"></asp:ImageButton>
			<asp:ImageButton id="btnPrevious" runat="server" ImageUrl="~/images/previous.gif" AlternateText="上一页"></asp:ImageButton></td>
		<td><asp:Label id="lblNotePageCode" runat="server"></asp:Label></td>
		<td><asp:ImageButton id="btnNext" runat="server" ImageUrl="~/images/next.gif" AlternateText="下一页"></asp:ImageButton>
			<asp:ImageButton id="btnLast" runat="server" ImageUrl="~/images/last.gif" AlternateText="最后"></asp:ImageButton></td>
		<td>转到<asp:TextBox id="txtPageCount" runat="server" Columns="3"></asp:TextBox>页
			<asp:Button id="btnGoToPage" runat="server" Text="GO"></asp:Button></td>
	</tr>
</table>
