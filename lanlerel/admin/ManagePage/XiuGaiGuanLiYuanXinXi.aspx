<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.XiuGaiGuanLiYuanXinXi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>管理员</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3><asp:Label id="lblTitle" runat="server">修改管理员信息</asp:Label></h3>
		<table cellpadding="3" border="0">
			<tr>
				<td align="right">用户名:</td>
				<td><asp:TextBox id="txtUserName" runat="server" Columns="20"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="用户名不能为空"></asp:RequiredFieldValidator></td>
			</tr>
			<tr>
				<td align="right">新密码:</td>
				<td><asp:TextBox id="txtPwd1" runat="server" TextMode="Password"></asp:TextBox> (不改密码请留空)</td>
			</tr>
			<tr>
				<td align="right">确认密码:</td>
				<td><asp:TextBox id="txtPwd2" runat="server" TextMode="Password"></asp:TextBox> <asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtPwd2" ControlToCompare="txtPwd1" ErrorMessage="两次密码不一致"></asp:CompareValidator></td>
			</tr>
			<tr>
				<td align="right">说明:</td>
				<td><asp:TextBox id="txtReadMe" runat="server" Columns="60"></asp:TextBox></td>
			</tr>
		</table>
		<asp:LinkButton id="btnOK" runat="server">确定</asp:LinkButton>
	</form>
</body>
</html>
