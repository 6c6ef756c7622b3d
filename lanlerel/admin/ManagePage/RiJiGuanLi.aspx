<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.RiJiGuanLi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>日记管理</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3>日记管理</h3> <a href="XinRiJi.aspx">添加日记</a>
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderColor="#99CCFF" BorderWidth="1px">
			<HeaderStyle Font-Bold="True" BackColor="#99CCFF"></HeaderStyle>
			<Columns>
				<asp:BoundColumn DataField="Note_ID" HeaderText="编号"></asp:BoundColumn>
				<asp:BoundColumn DataField="Note_Title" HeaderText="标题"></asp:BoundColumn>
				<asp:BoundColumn DataField="Note_Group_ID" HeaderText="日记组"></asp:BoundColumn>
				<asp:BoundColumn DataField="Note_Date" HeaderText="日期"></asp:BoundColumn>
				<asp:BoundColumn DataField="Note_Time" HeaderText="阅读次数"></asp:BoundColumn>
				<asp:BoundColumn DataField="Note_Egg" HeaderText="鸡蛋"></asp:BoundColumn>
				<asp:BoundColumn DataField="Note_Flower" HeaderText="鲜花"></asp:BoundColumn>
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
