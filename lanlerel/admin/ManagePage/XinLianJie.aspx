<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.XinLianJie" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>链接</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3><asp:Label id="lblTitle" runat="server">添加链接</asp:Label></h3>
		<table cellpadding="3" border="0">
			<tr>
				<td align="right">网站名称:</td>
				<td><asp:TextBox id="txtName" runat="server" Columns="40"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="网站名称不能为空"></asp:RequiredFieldValidator></td>
			</tr>
			<tr>
				<td align="right">网址:</td>
				<td><asp:TextBox id="txtUrl" runat="server" Columns="60"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtUrl" ErrorMessage="网址不能为空"></asp:RequiredFieldValidator> <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtUrl" ValidationExpression="https?://\S+" ErrorMessage="网址以http://开头"></asp:RegularExpressionValidator></td>
			</tr>
			<tr>
				<td align="right">LOGO地址:</td>
				<td><asp:TextBox id="txtLogo" runat="server" Columns="60"></asp:TextBox> <asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtLogo" ValidationExpression="\S+" ErrorMessage="地址不能含空格"></asp:RegularExpressionValidator> <asp:CheckBox id="ckbIsLogo" runat="server" Text="显示LOGO"></asp:CheckBox></td>
			</tr>
			<tr>
				<td align="right">密码:</td>
				<td><asp:TextBox id="txtPwd" runat="server" TextMode="Password"></asp:TextBox> (修改时留空则不改)</td>
			</tr>
			<tr>
				<td align="right">信箱:</td>
				<td><asp:TextBox id="txtEmail" runat="server" Columns="30"></asp:TextBox> <asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="txtEmail" ValidationExpression="\S+@\S+" ErrorMessage="信箱格式不对"></asp:RegularExpressionValidator></td>
			</tr>
			<tr>
				<td align="right">QQ:</td>
				<td><asp:TextBox id="txtQQ" runat="server" Columns="15"></asp:TextBox> <asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtQQ" Operator="DataTypeCheck" Type="Double" ErrorMessage="QQ号是数字"></asp:CompareValidator></td>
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
