<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.JiBenSheZhi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>基本设置</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3>基本设置</h3>
		<table cellpadding="3" border="0">
			<tr>
				<td align="right">本站名称:</td>
				<td><asp:TextBox id="txtName" runat="server" Columns="40"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator12" runat="server" ControlToValidate="txtName" ErrorMessage="不能为空"></asp:RequiredFieldValidator></td>
			</tr>
			<tr>
				<td align="right">本站网址:</td>
				<td><asp:TextBox id="txtUrl" runat="server" Columns="60"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator13" runat="server" ControlToValidate="txtUrl" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtUrl" ValidationExpression="https?://\S+" ErrorMessage="网址以http://开头"></asp:RegularExpressionValidator></td>
			</tr>
			<tr>
				<td align="right">站点关键字:</td>
				<td><asp:TextBox id="txtWebKey" runat="server" Columns="60"></asp:TextBox></td>
			</tr>
			<tr>
				<td align="right">本站LOGO:</td>
				<td><asp:TextBox id="txtLogo" runat="server" Columns="60"></asp:TextBox></td>
			</tr>
			<tr>
				<td align="right">徽标:</td>
				<td><asp:TextBox id="txtHuiBiao" runat="server" Columns="60"></asp:TextBox></td>
			</tr>
			<tr>
				<td align="right">链接提示:</td>
				<td><asp:TextBox id="txtLinkToop" runat="server" Columns="60"></asp:TextBox></td>
			</tr>
			<tr>
				<td align="right">站长信箱:</td>
				<td><asp:TextBox id="txtEmail" runat="server" Columns="40"></asp:TextBox> <asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtEmail" ValidationExpression="\S+@\S+" ErrorMessage="信箱格式不对"></asp:RegularExpressionValidator></td>
			</tr>
			<tr>
				<td align="right">站长照片:</td>
				<td><asp:TextBox id="txtPhoto" runat="server" Columns="60"></asp:TextBox> <asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="txtPhoto" ValidationExpression="\S+" ErrorMessage="地址不能含空格"></asp:RegularExpressionValidator></td>
			</tr>
			<tr>
				<td align="right">版权:</td>
				<td><asp:TextBox id="txtCopyRight" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td>
			</tr>
			<tr>
				<td align="right">总访问量:</td>
				<td><asp:TextBox id="txtTotal" runat="server" Columns="10"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtTotal" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="txtTotal" Type="Integer" MinimumValue="0" MaximumValue="2147483647" ErrorMessage="请填0到2147483647的整数"></asp:RangeValidator></td>
			</tr>
			<tr>
				<td align="right">最高在线:</td>
				<td><asp:TextBox id="txtOnline" runat="server" Columns="10"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtOnline" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RangeValidator id="RangeValidator2" runat="server" ControlToValidate="txtOnline" Type="Integer" MinimumValue="0" MaximumValue="2147483647" ErrorMessage="请填0到2147483647的整数"></asp:RangeValidator></td>
			</tr>
			<tr>
				<td align="right">后台每页记录数:</td>
				<td><asp:TextBox id="txtRecord" runat="server" Columns="10"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtRecord" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RangeValidator id="RangeValidator3" runat="server" ControlToValidate="txtRecord" Type="Integer" MinimumValue="1" MaximumValue="1000" ErrorMessage="请填1到1000的整数"></asp:RangeValidator></td>
			</tr>
			<tr>
				<td align="right">首页日记热点数:</td>
				<td><asp:TextBox id="txtIndexPageNoteCount" runat="server" Columns="10"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtIndexPageNoteCount" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RangeValidator id="RangeValidator4" runat="server" ControlToValidate="txtIndexPageNoteCount" Type="Integer" MinimumValue="0" MaximumValue="1000" ErrorMessage="请填0到1000的整数"></asp:RangeValidator></td>
			</tr>
			<tr>
				<td align="right">首页软件热点数:</td>
				<td><asp:TextBox id="txtIndexPageSoftCount" runat="server" Columns="10"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="txtIndexPageSoftCount" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RangeValidator id="RangeValidator5" runat="server" ControlToValidate="txtIndexPageSoftCount" Type="Integer" MinimumValue="0" MaximumValue="1000" ErrorMessage="请填0到1000的整数"></asp:RangeValidator></td>
			</tr>
			<tr>
				<td align="right">每页显示日记数:</td>
				<td><asp:TextBox id="txtPageNoteCount" runat="server" Columns="10"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="txtPageNoteCount" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RangeValidator id="RangeValidator6" runat="server" ControlToValidate="txtPageNoteCount" Type="Integer" MinimumValue="1" MaximumValue="1000" ErrorMessage="请填1到1000的整数"></asp:RangeValidator></td>
			</tr>
			<tr>
				<td align="right">软件下载热点数:</td>
				<td><asp:TextBox id="txtSoftHotCount" runat="server" Columns="10"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="txtSoftHotCount" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RangeValidator id="RangeValidator7" runat="server" ControlToValidate="txtSoftHotCount" Type="Integer" MinimumValue="0" MaximumValue="1000" ErrorMessage="请填0到1000的整数"></asp:RangeValidator></td>
			</tr>
			<tr>
				<td align="right">心情日记热点数:</td>
				<td><asp:TextBox id="txtNoteHotCount" runat="server" Columns="10"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="txtNoteHotCount" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RangeValidator id="RangeValidator8" runat="server" ControlToValidate="txtNoteHotCount" Type="Integer" MinimumValue="0" MaximumValue="1000" ErrorMessage="请填0到1000的整数"></asp:RangeValidator></td>
			</tr>
			<tr>
				<td align="right">每页显示软件数:</td>
				<td><asp:TextBox id="txtPageSoftCount" runat="server" Columns="10"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator9" runat="server" ControlToValidate="txtPageSoftCount" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RangeValidator id="RangeValidator9" runat="server" ControlToValidate="txtPageSoftCount" Type="Integer" MinimumValue="1" MaximumValue="1000" ErrorMessage="请填1到1000的整数"></asp:RangeValidator></td>
			</tr>
			<tr>
				<td align="right">每页显示留言数:</td>
				<td><asp:TextBox id="txtPageMessageCount" runat="server" Columns="10"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator10" runat="server" ControlToValidate="txtPageMessageCount" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RangeValidator id="RangeValidator10" runat="server" ControlToValidate="txtPageMessageCount" Type="Integer" MinimumValue="1" MaximumValue="1000" ErrorMessage="请填1到1000的整数"></asp:RangeValidator></td>
			</tr>
			<tr>
				<td align="right">验证码长度:</td>
				<td><asp:TextBox id="txtYanZhengLength" runat="server" Columns="10"></asp:TextBox> <asp:RequiredFieldValidator id="RequiredFieldValidator11" runat="server" ControlToValidate="txtYanZhengLength" ErrorMessage="不能为空"></asp:RequiredFieldValidator> <asp:RangeValidator id="RangeValidator11" runat="server" ControlToValidate="txtYanZhengLength" Type="Integer" MinimumValue="1" MaximumValue="10" ErrorMessage="请填1到10的整数"></asp:RangeValidator> <asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtYanZhengLength" Operator="DataTypeCheck" Type="Integer" ErrorMessage="必须是整数"></asp:CompareValidator></td>
			</tr>
		</table>
		<asp:TextBox id="txtTopAd" runat="server" Visible="False"></asp:TextBox>
		<asp:TextBox id="txtBottomAd" runat="server" Visible="False"></asp:TextBox>
		<asp:LinkButton id="btnOK" runat="server">确定</asp:LinkButton>
	</form>
</body>
</html>
