<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.left" ContentType="text/html; charset=utf-8" %>
<html>
<head><title>管理菜单</title></head>
<body>
	<b>内容管理</b><br>
	<a href="ManagePage/RiJiGuanLi.aspx?PageNo=1" target="main">日记管理</a><br>
	<a href="ManagePage/XinRiJi.aspx" target="main">添加日记</a><br>
	<a href="ManagePage/RiJiZuGuanLi.aspx?PageNo=1" target="main">日记组管理</a><br>
	<a href="ManagePage/XinRiJiZu.aspx" target="main">添加日记组</a><br>
	<a href="ManagePage/RuanJianGuanLi.aspx?PageNo=1" target="main">软件管理</a><br>
	<a href="ManagePage/XinRuanJian.aspx" target="main">添加软件</a><br>
	<a href="ManagePage/CaiDanGuanLi.aspx?PageNo=1" target="main">菜单管理</a><br>
	<a href="ManagePage/XinCaiDan.aspx" target="main">添加菜单</a><br>
	<a href="ManagePage/JianLiGuanLi.aspx?PageNo=1" target="main">简历管理</a><br>
	<a href="ManagePage/XinJianLi.aspx" target="main">添加简历项</a><br>
	<a href="ManagePage/LianJieGuanLi.aspx?PageNo=1" target="main">链接管理</a><br>
	<a href="ManagePage/XinLianJie.aspx" target="main">添加链接</a><br>
	<a href="ManagePage/ZiZhuLianJieGuanLi.aspx?PageNo=1" target="main">链接申请</a><br>
	<a href="ManagePage/LiuYanGuanLi.aspx?PageNo=1" target="main">留言管理</a><br>
	<a href="ManagePage/DuanXinGuanLi.aspx?PageNo=1" target="main">短信管理</a><br>
	<a href="ManagePage/BanMianGuanLi.aspx?PageNo=1" target="main">版面管理</a><br>
	<a href="ManagePage/BanMianXiuGai.aspx" target="main">添加版面</a><br>
	<a href="ManagePage/ZiDiYiYeGuanLi.aspx?PageNo=1" target="main">自定义页面管理</a><br>
	<a href="ManagePage/XinZiDiYiYe.aspx" target="main">添加自定义页面</a><br>
	<a href="ManagePage/GuanLiYuanGuanLi.aspx?PageNo=1" target="main">管理员管理</a><br>
	<a href="ManagePage/XinGuanLiYuan.aspx" target="main">添加管理员</a><br>
	<br><b>网站设置</b><br>
	<a href="ManagePage/JiBenSheZhi.aspx" target="main">基本设置</a><br>
	<a href="ManagePage/GongGaoGuanLi.aspx" target="main">公告设置</a><br>
	<a href="ManagePage/GuangGaoGuanLi.aspx" target="main">广告设置</a><br>
	<a href="ManagePage/JiaoBenGuanLi.aspx" target="main">脚本设置</a><br>
	<br>
	<a href="main.aspx" target="main">服务器信息</a><br>
	<a href="../index.aspx" target="_blank">网站首页</a><br>
	<a href="logout.aspx" target="_top">退出登录</a>
</body>
</html>
