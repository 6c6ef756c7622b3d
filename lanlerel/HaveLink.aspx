<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.HaveLink" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="TopControl" Src="UserControls/TopControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ButtomControl" Src="UserControls/ButtomControl.ascx" %>
<body>
<form id="Form1" method="post" runat="server">
<uc1:TopControl id="TopControl1" runat="server"></uc1:TopControl>
<h3>友情链接</h3>
<asp:Panel id="Panel1" runat="server">
	<table border="1" cellspacing="0" bordercolor="#99ccff">
		<tr><td>本站名称:</td><td><asp:Label id="lblWebName" runat="server"></asp:Label></td></tr>
		<tr><td>本站网址:</td><td><asp:Label id="lblWebUrl" runat="server"></asp:Label></td></tr>
		<tr><td>本站LOGO:</td><td><asp:Label id="lblLogo" runat="server"></asp:Label></td></tr>
		<tr><td>说明:</td><td><asp:Label id="lblReadMe" runat="server"></asp:Label></td></tr>
		<tr><td colspan="2" align="center"><asp:Button id="Button1" runat="server" Text="申请链接"></asp:Button>
			<asp:Button id="Button5" runat="server" Text="修改链接"></asp:Button></td></tr>
	</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
	<table border="1" cellspacing="0" bordercolor="#99ccff">
		<tr><td>站名:</td><td><asp:TextBox id="txtName" runat="server"></asp:TextBox></td></tr>
		<tr><td>提示:</td><td><asp:TextBox id="txtReadMe" runat="server"></asp:TextBox></td></tr>
		<tr><td>网址:</td><td><asp:TextBox id="txtUrl" runat="server"></asp:TextBox>
			<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtUrl" ErrorMessage="网址格式不对" ValidationExpression="http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&amp;=]*)?"></asp:RegularExpressionValidator></td></tr>
		<tr><td>LOGO:</td><td><asp:TextBox id="txtLogo" runat="server"></asp:TextBox></td></tr>
		<tr><td>密码:</td><td><asp:TextBox id="txtPwd" runat="server" TextMode="Password"></asp:TextBox></td></tr>
		<tr><td>确认密码:</td><td><asp:TextBox id="txtPwd2" runat="server" TextMode="Password"></asp:TextBox></td></tr>
		<tr><td>信箱:</td><td><asp:TextBox id="txtEmail" runat="server"></asp:TextBox>
			<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtEmail" ErrorMessage="信箱格式不对" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"></asp:RegularExpressionValidator></td></tr>
		<tr><td>QQ:</td><td><asp:TextBox id="txtQQ" runat="server"></asp:TextBox>
			<asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="txtQQ" ErrorMessage="QQ号码不对" Type="Double" MinimumValue="10000" MaximumValue="99999999999"></asp:RangeValidator></td></tr>
		<tr><td colspan="2" align="center"><asp:Button id="Button2" runat="server" Text="确认申请"></asp:Button>
			<asp:Button id="Button6" runat="server" Text="返回" CausesValidation="False"></asp:Button></td></tr>
	</table>
</asp:Panel>
<asp:Panel id="Panel3" runat="server">
	<asp:Label id="lblResult" runat="server"></asp:Label>
</asp:Panel>
<asp:Panel id="Panel4" runat="server">
	<table border="1" cellspacing="0" bordercolor="#99ccff">
		<tr><td>站名:</td><td><asp:TextBox id="txtModityName" runat="server"></asp:TextBox></td></tr>
		<tr><td>原密码:</td><td><asp:TextBox id="txtModityPwd" runat="server" TextMode="Password"></asp:TextBox></td></tr>
		<tr><td>新密码:</td><td><asp:TextBox id="txtModityPwd1" runat="server" TextMode="Password"></asp:TextBox> (不改则不填)</td></tr>
		<tr><td>确认新密码:</td><td><asp:TextBox id="txtModityPwd2" runat="server" TextMode="Password"></asp:TextBox>
			<asp:CompareValidator id="CompareValidator2" runat="server" ControlToValidate="txtModityPwd2" ControlToCompare="txtModityPwd1" ErrorMessage="两次密码不同"></asp:CompareValidator></td></tr>
		<tr><td>提示:</td><td><asp:TextBox id="txtModityReadMe" runat="server"></asp:TextBox></td></tr>
		<tr><td>网址:</td><td><asp:TextBox id="txtModityUrl" runat="server"></asp:TextBox>
			<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="txtModityUrl" ErrorMessage="网址格式不对" ValidationExpression="http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&amp;=]*)?"></asp:RegularExpressionValidator></td></tr>
		<tr><td>LOGO:</td><td><asp:TextBox id="txtModityLogo" runat="server"></asp:TextBox></td></tr>
		<tr><td>信箱:</td><td><asp:TextBox id="txtModityEmail" runat="server"></asp:TextBox>
			<asp:RegularExpressionValidator id="RegularExpressionValidator4" runat="server" ControlToValidate="txtModityEmail" ErrorMessage="信箱格式不对" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"></asp:RegularExpressionValidator></td></tr>
		<tr><td>QQ:</td><td><asp:TextBox id="txtModityQQ" runat="server"></asp:TextBox>
			<asp:RangeValidator id="RangeValidator2" runat="server" ControlToValidate="txtModityQQ" ErrorMessage="QQ号码不对" Type="Double" MinimumValue="10000" MaximumValue="99999999999"></asp:RangeValidator></td></tr>
		<tr><td colspan="2" align="center"><asp:Button id="Button4" runat="server" Text="确认修改"></asp:Button>
			<asp:Button id="Button3" runat="server" Text="返回" CausesValidation="False"></asp:Button></td></tr>
	</table>
</asp:Panel>
<uc1:ButtomControl id="ButtomControl1" runat="server"></uc1:ButtomControl>
</form>
</body>
