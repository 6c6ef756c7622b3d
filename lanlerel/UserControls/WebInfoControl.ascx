<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.WebInfoControl" %>
<table width="100%" border="1" cellspacing="0" bordercolor="#99ccff">
	<tr><td colspan="2" bgcolor="#99ccff">访客信息</td></tr>
	<tr><td>总访问量:</td><td><asp:Label id="lblTotal" runat="server"></asp:Label></td></tr>
	<tr><td>当前在线:</td><td><asp:Label id="lblOneLine" runat="server"></asp:Label></td></tr>
	<tr><td>最高在线:</td><td><asp:Label id="lblHightOnline" runat="server"></asp:Label></td></tr>
	<tr><td>您的浏览器:</td><td><asp:Label id="lblYourIE" runat="server"></asp:Label></td></tr>
	<tr><td>您的系统:</td><td><asp:Label id="lblYourOS" runat="server"></asp:Label></td></tr>
	<tr><td>您的地址:</td><td><asp:Label id="lblYourIP" runat="server"></asp:Label></td></tr>
</table>
