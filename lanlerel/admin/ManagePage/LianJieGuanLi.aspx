<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.ManagePage.LianJieGuanLi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="Auditing" Src="../controls/Auditing.ascx" %>
<html>
<head><title>链接管理</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<uc1:Auditing id="Auditing1" runat="server"></uc1:Auditing>
		<h3>链接管理</h3> <a href="XinLianJie.aspx">添加链接</a>
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderColor="#99CCFF" BorderWidth="1px">
			<HeaderStyle Font-Bold="True" BackColor="#99CCFF"></HeaderStyle>
			<Columns>
				<asp:BoundColumn DataField="Link_Text" HeaderText="网站名称"></asp:BoundColumn>
				<asp:BoundColumn DataField="Link_Url" HeaderText="地址"></asp:BoundColumn>
				<asp:BoundColumn DataField="Link_Logo" HeaderText="LOGO"></asp:BoundColumn>
				<asp:BoundColumn DataField="Link_ReadMe" HeaderText="说明"></asp:BoundColumn>
				<asp:BoundColumn DataField="Link_Email" HeaderText="信箱"></asp:BoundColumn>
				<asp:BoundColumn DataField="Link_QQ" HeaderText="QQ"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="显示LOGO">
					<ItemTemplate>
						<asp:CheckBox id="ckbShowLogo" runat="server" Checked='<%# Convert.ToInt32(DataBinder.Eval(Container.DataItem, "Link_IsLogo"))==1 %>'></asp:CheckBox>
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
		<asp:LinkButton id="btnMod" runat="server">更新LOGO显示</asp:LinkButton>
	</form>
</body>
</html>
