<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.login" ContentType="text/html; charset=utf-8" %>
<body>
	<form id="Form1" method="post" runat="server">
		<asp:Panel id="Panel1" runat="server">
			<table align="center" cellpadding="4" border="0">
				<tr>
					<td colspan="2" align="center"><b><asp:Label id="lblWebName" runat="server"></asp:Label> 管理登录</b></td>
				</tr>
				<tr>
					<td align="right">用户名:</td>
					<td><asp:TextBox id="TextBox1" runat="server"></asp:TextBox></td>
				</tr>
				<tr>
					<td align="right">密码:</td>
					<td><asp:TextBox id="TextBox2" runat="server" TextMode="Password"></asp:TextBox></td>
				</tr>
				<tr>
					<td align="right">验证码:</td>
					<td><asp:TextBox id="TextBox3" runat="server" Columns="6"></asp:TextBox> <asp:Label id="lblYanZhengMa" runat="server"></asp:Label></td>
				</tr>
				<tr>
					<td colspan="2" align="center"><asp:Button id="Button1" runat="server" Text="登录"></asp:Button></td>
				</tr>
			</table>
		</asp:Panel>
	</form>
</body>
