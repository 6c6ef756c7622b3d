<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.NoteGroupControl" %>
<table width="100%" border="1" cellspacing="0" bordercolor="#99ccff">
	<tr>
		<td bgcolor="#99ccff" colspan="2"><asp:Label id="lblGroupName" runat="server"></asp:Label><asp:Label id="lblID" runat="server"></asp:Label></td>
	</tr>
	<tr>
		<td colspan="2"><asp:Label id="lblReadMe" runat="server"></asp:Label></td>
	</tr>
	<tr>
		<td width="50%"><asp:Label id="lable1" runat="server">日记数:</asp:Label><asp:Label id="lblTotal" runat="server"></asp:Label></td>
		<td><asp:Label id="Label3" runat="server">最新日记:</asp:Label><asp:Label id="lblNoteName" runat="server"></asp:Label>
			<asp:Label id="Label5" runat="server">更新于:</asp:Label><asp:Label id="lblNoteDate" runat="server"></asp:Label></td>
	</tr>
</table>
