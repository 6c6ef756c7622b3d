<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.Soft" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="TopControl" Src="UserControls/TopControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ButtomControl" Src="UserControls/ButtomControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SoftHotControl" Src="UserControls/SoftHotControl.ascx" %>
<body>
<form id="Form1" method="post" runat="server">
<uc1:TopControl id="TopControl1" runat="server"></uc1:TopControl>
<table width="100%" border="0" cellpadding="4">
	<tr>
		<td valign="top">
			<h3>软件下载</h3>
			<asp:Label id="lblSoft" runat="server"></asp:Label>
			<table border="0">
				<tr>
					<td>共<asp:Label id="lblSoftTotle" runat="server"></asp:Label>个 每页<asp:Label id="lblSoftPageCount" runat="server"></asp:Label>个
						第<asp:Label id="lblCurrentPage" runat="server"></asp:Label>页</td>
					<td><asp:ImageButton id="btnFirst" runat="server" ImageUrl="images/first.gif" AlternateText="最前"></asp:ImageButton>
						<asp:ImageButton id="btnPrevious" runat="server" ImageUrl="images/previous.gif" AlternateText="上一页"></asp:ImageButton></td>
					<td><asp:Label id="lblSoftPageCode" runat="server"></asp:Label></td>
					<td><asp:ImageButton id="btnNext" runat="server" ImageUrl="images/next.gif" AlternateText="下一页"></asp:ImageButton>
						<asp:ImageButton id="btnLast" runat="server" ImageUrl="images/last.gif" AlternateText="最后"></asp:ImageButton></td>
					<td>转到<asp:TextBox id="txtPageCount" runat="server" Columns="3"></asp:TextBox>页
						<asp:Button id="btnGoToPage" runat="server" Text="GO"></asp:Button></td>
				</tr>
			</table>
		</td>
		<td valign="top" width="25%"><uc1:SoftHotControl id="SoftHotControl1" runat="server"></uc1:SoftHotControl></td>
	</tr>
</table>
<uc1:ButtomControl id="ButtomControl1" runat="server"></uc1:ButtomControl>
</form>
</body>
