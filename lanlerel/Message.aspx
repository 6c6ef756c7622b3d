<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.Message" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="TopControl" Src="UserControls/TopControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ButtomControl" Src="UserControls/ButtomControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="OneMessageControl" Src="UserControls/OneMessageControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="TextBoxControl" Src="UserControls/TextBoxControl.ascx" %>
<body>
<form id="Form1" method="post" runat="server" onsubmit="document.getElementById('content1').value=document.getElementById('TextBoxControl1_TextBox1').value;">
<uc1:TopControl id="TopControl1" runat="server"></uc1:TopControl>
<h3>给我留言</h3>
<asp:Label id="lblMessages" runat="server"></asp:Label>
<table border="0">
	<tr>
		<td>共<asp:Label id="lblMessageTotle" runat="server"></asp:Label>条 每页<asp:Label id="lblMessagePageCount" runat="server"></asp:Label>条
			第<asp:Label id="lblCurrentPage" runat="server"></asp:Label>页</td>
		<td><asp:ImageButton id="btnFirst" runat="server" ImageUrl="images/first.gif" AlternateText="最前"></asp:ImageButton>
			<asp:ImageButton id="btnPrevious" runat="server" ImageUrl="images/previous.gif" AlternateText="上一页"></asp:ImageButton></td>
		<td><asp:Label id="lblMessagePageCode" runat="server"></asp:Label></td>
		<td><asp:ImageButton id="btnNext" runat="server" ImageUrl="images/next.gif" AlternateText="下一页"></asp:ImageButton>
			<asp:ImageButton id="btnLast" runat="server" ImageUrl="images/last.gif" AlternateText="最后"></asp:ImageButton></td>
		<td>转到<asp:TextBox id="txtPageCount" runat="server" Columns="3"></asp:TextBox>页
			<asp:Button id="btnGoToPage" runat="server" Text="GO"></asp:Button></td>
	</tr>
</table>
<hr>
<uc1:OneMessageControl id="OneMessageControl1" runat="server"></uc1:OneMessageControl>
<table border="0">
	<tr><td>姓名:</td><td><asp:TextBox id="txtAuthor" runat="server"></asp:TextBox></td></tr>
	<tr><td valign="top">留言:</td><td><uc1:TextBoxControl id="TextBoxControl1" runat="server"></uc1:TextBoxControl>
		<input type="hidden" id="content1" runat="server"></td></tr>
	<tr><td>方式:</td><td><asp:RadioButton id="RadioButton1" runat="server" GroupName="IsShow" Checked="True" Text="公开留言"></asp:RadioButton>
		<asp:RadioButton id="RadioButton2" runat="server" GroupName="IsShow" Text="悄悄话"></asp:RadioButton></td></tr>
	<tr><td><asp:Label id="lblYanZhengMa1" runat="server">验证码:</asp:Label></td><td><asp:TextBox id="txtYanZhengMa" runat="server" Columns="8"></asp:TextBox>
		<asp:Label id="lblYanZhengMa" runat="server" ForeColor="Red" Font-Bold="True"></asp:Label></td></tr>
	<tr><td></td><td><asp:Button id="Button1" runat="server" Text="提交留言"></asp:Button>
		<asp:Button id="Button2" runat="server" Text="清除"></asp:Button></td></tr>
</table>
<script type="text/javascript">document.getElementById('TextBoxControl1_TextBox1').value=document.getElementById('content1').value;</script>
<uc1:ButtomControl id="ButtomControl1" runat="server"></uc1:ButtomControl>
</form>
</body>
