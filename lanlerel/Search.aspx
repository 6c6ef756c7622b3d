<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.Search" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="TopControl" Src="UserControls/TopControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ButtomControl" Src="UserControls/ButtomControl.ascx" %>
<body>
<form id="Form1" method="post" runat="server">
<uc1:TopControl id="TopControl1" runat="server"></uc1:TopControl>
<h3>站内搜索</h3>
<p>关键字: <asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
	<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="images/search.gif" AlternateText="搜索" ImageAlign="AbsMiddle"></asp:ImageButton></p>
<asp:Label id="lblSearchResult" runat="server"></asp:Label>
<uc1:ButtomControl id="ButtomControl1" runat="server"></uc1:ButtomControl>
</form>
</body>
