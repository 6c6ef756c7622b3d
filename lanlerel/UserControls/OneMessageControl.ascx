<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.UserControls.OneMessageControl" %>
<h3>签写留言</h3>
<p>请留下您的姓名和留言(不少于10个字符)，输入右边的验证码后提交；选“悄悄话”只有站长能看到。</p>
