<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.NoteControl" %>
<table width="100%" border="1" cellspacing="0" bordercolor="#99ccff">
	<tr><td bgcolor="#99ccff"><a href="Note.aspx">最新心情日记</a></td></tr>
	<tr><td><asp:Label id="lblNewNineNote" runat="server"></asp:Label></td></tr>
</table>
