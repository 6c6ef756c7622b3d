<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.ButtomAdRotatorControl" %>
<div align="center"><asp:Label id="lblAdRotatorButtom" runat="server"></asp:Label></div>
