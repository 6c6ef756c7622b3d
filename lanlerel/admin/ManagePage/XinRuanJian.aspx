<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.XinRuanJian" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>软件</title></head>
<body>
	<form id="Form1" method="post" runat="server" onsubmit="document.getElementById('content1').value=document.getElementById('txtContent').value;">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3><asp:Label id="lblTitle" runat="server">添加软件</asp:Label></h3>
		<table cellpadding="3" border="0">
			<tr>
				<td align="right">软件名称:</td>
				<td><asp:TextBox id="txtName" runat="server" Columns="40"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="软件名称不能为空"></asp:RequiredFieldValidator></td>
			</tr>
			<tr>
				<td align="right">版本:</td>
				<td><asp:TextBox id="txtVersion" runat="server" Columns="20"></asp:TextBox></td>
			</tr>
			<tr>
				<td align="right">下载地址1:</td>
				<td><asp:TextBox id="txtUrl1" runat="server" Columns="60"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtUrl1" ErrorMessage="下载地址不能为空"></asp:RequiredFieldValidator> <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtUrl1" ValidationExpression="\S+" ErrorMessage="地址不能含空格"></asp:RegularExpressionValidator></td>
			</tr>
			<tr>
				<td align="right">下载地址2:</td>
				<td><asp:TextBox id="txtUrl2" runat="server" Columns="60"></asp:TextBox> <asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtUrl2" ValidationExpression="\S+" ErrorMessage="地址不能含空格"></asp:RegularExpressionValidator></td>
			</tr>
			<tr>
				<td align="right">下载地址3:</td>
				<td><asp:TextBox id="txtUrl3" runat="server" Columns="60"></asp:TextBox> <asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="txtUrl3" ValidationExpression="\S+" ErrorMessage="地址不能含空格"></asp:RegularExpressionValidator></td>
			</tr>
			<tr>
				<td align="right">大小:</td>
				<td><asp:TextBox id="txtSize" runat="server" Columns="20"></asp:TextBox></td>
			</tr>
			<tr>
				<td align="right">作者:</td>
				<td><asp:TextBox id="txtAuthor" runat="server" Columns="20"></asp:TextBox></td>
			</tr>
			<tr>
				<td align="right">信箱:</td>
				<td><asp:TextBox id="txtEmail" runat="server" Columns="30"></asp:TextBox> <asp:RegularExpressionValidator id="RegularExpressionValidator4" runat="server" ControlToValidate="txtEmail" ValidationExpression="\S+@\S+" ErrorMessage="信箱格式不对"></asp:RegularExpressionValidator></td>
			</tr>
			<tr>
				<td align="right">图片:</td>
				<td><asp:TextBox id="txtImage" runat="server" Columns="60"></asp:TextBox> <asp:RegularExpressionValidator id="RegularExpressionValidator5" runat="server" ControlToValidate="txtImage" ValidationExpression="\S+" ErrorMessage="地址不能含空格"></asp:RegularExpressionValidator></td>
			</tr>
			<tr>
				<td align="right" valign="top">说明:</td>
				<td>
				<textarea id="txtContent" rows="15" cols="80"></textarea>
				<input type="hidden" id="content1" runat="server">
				<script type="text/javascript">document.getElementById('txtContent').value=document.getElementById('content1').value;</script>
				</td>
			</tr>
		</table>
		<asp:LinkButton id="btnOK" runat="server">确定</asp:LinkButton>
	</form>
</body>
</html>
