<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.RuanJianGuanLi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>软件管理</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3>软件管理</h3> <a href="XinRuanJian.aspx">添加软件</a>
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderColor="#99CCFF" BorderWidth="1px">
			<HeaderStyle Font-Bold="True" BackColor="#99CCFF"></HeaderStyle>
			<Columns>
				<asp:BoundColumn DataField="Soft_ID" HeaderText="编号"></asp:BoundColumn>
				<asp:BoundColumn DataField="Soft_Name" HeaderText="名称"></asp:BoundColumn>
				<asp:BoundColumn DataField="Soft_Version" HeaderText="版本"></asp:BoundColumn>
				<asp:BoundColumn DataField="Soft_Size" HeaderText="大小"></asp:BoundColumn>
				<asp:BoundColumn DataField="Soft_Author" HeaderText="作者"></asp:BoundColumn>
				<asp:BoundColumn DataField="Soft_Date" HeaderText="日期"></asp:BoundColumn>
				<asp:BoundColumn DataField="Soft_Time" HeaderText="下载次数"></asp:BoundColumn>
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
