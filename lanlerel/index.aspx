<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.WebForm1" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="TopControl" Src="UserControls/TopControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ButtomControl" Src="UserControls/ButtomControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="TopAdRotatorControl" Src="UserControls/TopAdRotatorControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="NoticeControl" Src="UserControls/NoticeControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="NoteControl" Src="UserControls/NoteControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SoftControl" Src="UserControls/SoftControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebHotControl" Src="UserControls/WebHotControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="WebInfoControl" Src="UserControls/WebInfoControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SearchControl" Src="UserControls/SearchControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LinkControl" Src="UserControls/LinkControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ButtomAdRotatorControl" Src="UserControls/ButtomAdRotatorControl.ascx" %>
<body>
<form id="Form1" method="post" runat="server">
<uc1:TopControl id="TopControl1" runat="server"></uc1:TopControl>
<uc1:TopAdRotatorControl id="TopAdRotatorControl1" runat="server"></uc1:TopAdRotatorControl>
<table width="100%" border="0" cellpadding="4">
	<tr>
		<td valign="top" width="25%">
			<uc1:NoticeControl id="NoticeControl1" runat="server"></uc1:NoticeControl>
			<asp:Table id="tblLeft" runat="server" Width="100%"></asp:Table>
			<uc1:WebInfoControl id="WebInfoControl1" runat="server"></uc1:WebInfoControl>
		</td>
		<td valign="top">
			<asp:Table id="tblNewLanMu" runat="server" Width="100%"></asp:Table>
			<uc1:NoteControl id="NoteControl1" runat="server"></uc1:NoteControl>
			<uc1:SoftControl id="SoftControl1" runat="server"></uc1:SoftControl>
		</td>
		<td valign="top" width="25%">
			<uc1:SearchControl id="SearchControl1" runat="server"></uc1:SearchControl>
			<asp:Table id="tblRight" runat="server" Width="100%"></asp:Table>
			<uc1:WebHotControl id="WebHotControl1" runat="server"></uc1:WebHotControl>
		</td>
	</tr>
</table>
<uc1:LinkControl id="LinkControl1" runat="server"></uc1:LinkControl>
<uc1:ButtomAdRotatorControl id="ButtomAdRotatorControl1" runat="server"></uc1:ButtomAdRotatorControl>
<uc1:ButtomControl id="ButtomControl1" runat="server"></uc1:ButtomControl>
</form>
</body>
