<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.GongGaoGuanLi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>公告设置</title></head>
<body>
	<form id="Form1" method="post" runat="server" onsubmit="document.getElementById('content1').value=document.getElementById('txtContent').value;">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3>公告设置</h3>
		<table cellpadding="3" border="0">
			<tr>
				<td align="right" valign="top">公告:</td>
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
