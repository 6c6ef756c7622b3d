<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.LiuYanGuanLi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>留言管理</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3>留言管理</h3>
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderColor="#99CCFF" BorderWidth="1px">
			<HeaderStyle Font-Bold="True" BackColor="#99CCFF"></HeaderStyle>
			<Columns>
				<asp:TemplateColumn HeaderText="留言人"><ItemTemplate><%# Server.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem,"Message_Author"))) %></ItemTemplate></asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="内容"><ItemTemplate><%# Server.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem,"Message_Body"))) %></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="Message_Date" HeaderText="时间"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="操作">
					<ItemTemplate>
						<asp:LinkButton id="btnDel" runat="server" CommandName="Delete">删除</asp:LinkButton>
					</ItemTemplate>
				</asp:TemplateColumn>
			</Columns>
		</asp:DataGrid>
		<asp:Label id="lblPage" runat="server"></asp:Label>
	</form>
</body>
</html>
