<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.SearchControl" %>
<table width="100%" border="1" cellspacing="0" bordercolor="#99ccff">
	<tr><td bgcolor="#99ccff">站内搜索</td></tr>
	<tr><td><asp:TextBox id="TextBox1" runat="server" Columns="14"></asp:TextBox>
		<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="~/images/search.gif" AlternateText="搜索" ImageAlign="AbsMiddle"></asp:ImageButton></td></tr>
</table>
