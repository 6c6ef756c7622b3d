<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.ZiDiYiYeGuanLi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>自定义页面管理</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3>自定义页面管理</h3> <a href="XinZiDiYiYe.aspx">添加自定义页面</a>
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderColor="#99CCFF" BorderWidth="1px">
			<HeaderStyle Font-Bold="True" BackColor="#99CCFF"></HeaderStyle>
			<Columns>
				<asp:BoundColumn DataField="UserPage_ID" HeaderText="编号"></asp:BoundColumn>
				<asp:BoundColumn DataField="UserPage_Title" HeaderText="标题"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="操作">
					<ItemTemplate>
						<asp:LinkButton id="btnEdit" runat="server" CommandName="Update">修改</asp:LinkButton>
						<asp:LinkButton id="btnDel" runat="server" CommandName="Delete">删除</asp:LinkButton>
					</ItemTemplate>
				</asp:TemplateColumn>
			</Columns>
		</asp:DataGrid>
		<asp:Label id="lblPage" runat="server"></asp:Label>
	</form>
</body>
</html>
