<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.main" ContentType="text/html; charset=utf-8" %>
<html>
<head><title>服务器信息</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3>服务器信息</h3>
		<asp:Label id="lblSystem" runat="server"></asp:Label>
	</form>
</body>
</html>
