<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.TextBoxControl" %>
<asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Columns="60" Height="120px"></asp:TextBox>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="~/images/bigger.gif" AlternateText="放大"></asp:ImageButton>
<asp:ImageButton id="ImageButton2" runat="server" ImageUrl="~/images/smaller.gif" AlternateText="缩小"></asp:ImageButton>
