<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.ButtomControl" %>
<hr>
<div align="center"><asp:Label id="lblCopyright" runat="server"></asp:Label></div>
