<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.ZiZhuLianJieGuanLi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>链接申请管理</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3>链接申请管理</h3>
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderColor="#99CCFF" BorderWidth="1px">
			<HeaderStyle Font-Bold="True" BackColor="#99CCFF"></HeaderStyle>
			<Columns>
				<asp:BoundColumn DataField="NewLink_Text" HeaderText="网站名称"></asp:BoundColumn>
				<asp:BoundColumn DataField="NewLink_Url" HeaderText="地址"></asp:BoundColumn>
				<asp:BoundColumn DataField="NewLink_Logo" HeaderText="LOGO"></asp:BoundColumn>
				<asp:BoundColumn DataField="NewLink_ReadMe" HeaderText="说明"></asp:BoundColumn>
				<asp:BoundColumn DataField="NewLink_Email" HeaderText="信箱"></asp:BoundColumn>
				<asp:BoundColumn DataField="NewLink_QQ" HeaderText="QQ"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="接受">
					<ItemTemplate>
						<asp:LinkButton id="btnAccept" runat="server" CommandName="Update">接受</asp:LinkButton>
					</ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="拒绝">
					<ItemTemplate>
						<asp:LinkButton id="btnDel" runat="server" CommandName="Delete">拒绝</asp:LinkButton>
					</ItemTemplate>
				</asp:TemplateColumn>
				<asp:BoundColumn DataField="NewLink_Password" HeaderText="密码"></asp:BoundColumn>
			</Columns>
		</asp:DataGrid>
		<asp:Label id="lblPage" runat="server"></asp:Label>
	</form>
</body>
</html>
