<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.ErrorInfo" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="TopControl" Src="UserControls/TopControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ButtomControl" Src="UserControls/ButtomControl.ascx" %>
<body>
<form id="Form1" method="post" runat="server">
<uc1:TopControl id="TopControl1" runat="server"></uc1:TopControl>
<h3>错误提示</h3>
<table border="1" cellspacing="0" bordercolor="#ff9999">
	<tr><td>出错的网址:</td><td><asp:Label id="lblErrorUrl" runat="server"></asp:Label></td></tr>
	<tr><td>错误信息:</td><td><asp:Label id="lblErrorMsg" runat="server"></asp:Label></td></tr>
	<tr><td colspan="2" align="center"><asp:Button id="Button1" runat="server" Text="返回"></asp:Button></td></tr>
</table>
<uc1:ButtomControl id="ButtomControl1" runat="server"></uc1:ButtomControl>
</form>
</body>
