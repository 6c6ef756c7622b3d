<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.JianLi" ContentType="text/html; charset=utf-8" %>
<%@ Register TagPrefix="uc1" TagName="TopControl" Src="UserControls/TopControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ButtomControl" Src="UserControls/ButtomControl.ascx" %>
<body>
<uc1:TopControl id="TopControl1" runat="server"></uc1:TopControl>
<h3 align="center">个人简历</h3>
<asp:Label id="lblAdminInfo" runat="server"></asp:Label>
<uc1:ButtomControl id="ButtomControl1" runat="server"></uc1:ButtomControl>
</body>
