<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.TopAdRotatorControl" %>
<div align="center"><asp:Label id="lblAdRotatorTop" runat="server"></asp:Label></div>
