<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.OneSoft" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="TopControl" Src="UserControls/TopControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ButtomControl" Src="UserControls/ButtomControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SoftHotControl" Src="UserControls/SoftHotControl.ascx" %>
<body>
<form id="Form1" method="post" runat="server">
<uc1:TopControl id="TopControl1" runat="server"></uc1:TopControl>
<table width="100%" border="0" cellpadding="4">
	<tr>
		<td valign="top">
			<h3><asp:Label id="lblTitle" runat="server"></asp:Label></h3>
			<table border="1" cellspacing="0" bordercolor="#99ccff" width="100%">
				<tr><td rowspan="8" width="110" align="center"><asp:Image id="Image1" runat="server"></asp:Image></td>
					<td width="90">软件名称:</td><td><asp:Label id="lblSoftName" runat="server"></asp:Label></td></tr>
				<tr><td>版本:</td><td><asp:Label id="lblSoftVersion" runat="server"></asp:Label></td></tr>
				<tr><td>大小:</td><td><asp:Label id="lblSoftSize" runat="server"></asp:Label></td></tr>
				<tr><td>作者:</td><td><asp:Label id="lblSoftAuthor" runat="server"></asp:Label></td></tr>
				<tr><td>作者信箱:</td><td><asp:Label id="lblSoftAuthorEmail" runat="server"></asp:Label></td></tr>
				<tr><td>更新时间:</td><td><asp:Label id="lblSoftDate" runat="server"></asp:Label></td></tr>
				<tr><td>下载次数:</td><td><asp:Label id="lblSoftTime" runat="server"></asp:Label></td></tr>
				<tr><td>编号:</td><td><asp:Label id="lblID" runat="server"></asp:Label></td></tr>
				<tr><td colspan="3"><asp:Label id="lblSoftReadMe" runat="server"></asp:Label></td></tr>
				<tr><td colspan="3">下载:
					<asp:LinkButton id="LinkButton1" runat="server">下载地址一</asp:LinkButton>
					<asp:LinkButton id="LinkButton2" runat="server">下载地址二</asp:LinkButton>
					<asp:LinkButton id="LinkButton3" runat="server">下载地址三</asp:LinkButton></td></tr>
				<tr><td colspan="3">
					<asp:Button id="Button1" runat="server" Text="扔鸡蛋"></asp:Button><asp:Label id="lblEgg" runat="server"></asp:Label>
					<asp:Button id="Button2" runat="server" Text="送鲜花"></asp:Button><asp:Label id="lblFlower" runat="server"></asp:Label></td></tr>
			</table>
		</td>
		<td valign="top" width="25%"><uc1:SoftHotControl id="SoftHotControl1" runat="server"></uc1:SoftHotControl></td>
	</tr>
</table>
<uc1:ButtomControl id="ButtomControl1" runat="server"></uc1:ButtomControl>
</form>
</body>
