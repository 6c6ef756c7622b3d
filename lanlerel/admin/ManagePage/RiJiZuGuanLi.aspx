<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.RiJiZuGuanLi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>日记组管理</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3>日记组管理</h3> <a href="XinRiJiZu.aspx">添加日记组</a>
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderColor="#99CCFF" BorderWidth="1px">
			<HeaderStyle Font-Bold="True" BackColor="#99CCFF"></HeaderStyle>
			<Columns>
				<asp:BoundColumn DataField="Note_Group_Name" HeaderText="组名"></asp:BoundColumn>
				<asp:BoundColumn DataField="Note_Group_ReadMe" HeaderText="说明"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="排序">
					<ItemTemplate>
						<asp:TextBox id="txtOrder" runat="server" Columns="4" Text='<%# DataBinder.Eval(Container.DataItem, "Note_Group_Orders") %>'></asp:TextBox>
					</ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="操作">
					<ItemTemplate>
						<asp:LinkButton id="btnEdit" runat="server" CommandName="Update">修改</asp:LinkButton>
						<asp:LinkButton id="btnDel" runat="server" CommandName="Delete">删除</asp:LinkButton>
					</ItemTemplate>
				</asp:TemplateColumn>
			</Columns>
		</asp:DataGrid>
		<asp:Label id="lblPage" runat="server"></asp:Label>
		<asp:LinkButton id="lblUpdate" runat="server">更新排序</asp:LinkButton>
	</form>
</body>
</html>
