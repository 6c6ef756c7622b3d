<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.XinCaiDan" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>菜单</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3><asp:Label id="lblTitle" runat="server">添加菜单</asp:Label></h3>
		<table cellpadding="3" border="0">
			<tr>
				<td align="right">菜单名称:</td>
				<td><asp:TextBox id="txtName" runat="server" Columns="40"></asp:TextBox></td>
			</tr>
			<tr>
				<td align="right">链接地址:</td>
				<td><asp:TextBox id="txtUrl" runat="server" Columns="60"></asp:TextBox></td>
			</tr>
			<tr>
				<td align="right">排序:</td>
				<td><asp:TextBox id="txtOrder" runat="server" Columns="6"></asp:TextBox></td>
			</tr>
		</table>
		<asp:LinkButton id="btnOK" runat="server">确定</asp:LinkButton>
	</form>
</body>
</html>
