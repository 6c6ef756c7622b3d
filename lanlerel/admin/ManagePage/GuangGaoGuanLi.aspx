<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.GuangGaoGuanLi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>广告设置</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3>广告设置</h3>
		<table cellpadding="3" border="0">
			<tr>
				<td align="right">首页上方广告:</td>
				<td><asp:TextBox id="txtTopAd" runat="server" TextMode="MultiLine" Rows="6" Columns="70"></asp:TextBox></td>
			</tr>
			<tr>
				<td align="right">首页下方广告:</td>
				<td><asp:TextBox id="txtBottomAd" runat="server" TextMode="MultiLine" Rows="6" Columns="70"></asp:TextBox></td>
			</tr>
		</table>
		<asp:LinkButton id="btnOK" runat="server">确定</asp:LinkButton>
	</form>
</body>
</html>
