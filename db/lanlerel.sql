-- lanlerel: the site's schema and seed rows (Microsoft SQL Server, T-SQL)
-- Tables and columns as the logic classes (logic/) and the admin pages read and write them.

CREATE TABLE Admin_Info (
	Admin_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	Admin_UserName nvarchar(50) NOT NULL,
	Admin_Password nvarchar(50) NOT NULL,
	Admin_ReadMe nvarchar(200) NULL
)
GO
CREATE TABLE Author_Info (
	Author_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	Author_Text nvarchar(50) NOT NULL,
	Author_Body ntext NULL,
	Author_Order int NOT NULL DEFAULT 0
)
GO
CREATE TABLE Board_Info (
	Board_ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	Board_Name nvarchar(50) NOT NULL,
	Board_Body ntext NULL,
	Board_Order int NOT NULL DEFAULT 0,
	Board_Align nvarchar(10) NOT NULL
)
GO
CREATE TABLE Link_Info (
	Link_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	Link_Text nvarchar(50) NOT NULL,
	Link_ReadMe nvarchar(200) NULL,
	Link_Logo nvarchar(200) NULL,
	Link_Url nvarchar(200) NULL,
	Link_Password nvarchar(50) NULL,
	Link_Email nvarchar(50) NULL,
	Link_QQ nvarchar(20) NULL,
	Link_IsLogo tinyint NOT NULL DEFAULT 0
)
GO
CREATE TABLE Menu_Info (
	Menu_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	Menu_Text nvarchar(50) NOT NULL,
	Menu_Url nvarchar(200) NULL,
	Menu_Order int NOT NULL DEFAULT 0
)
GO
CREATE TABLE Message_Info (
	Message_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	Message_Author nvarchar(50) NOT NULL,
	Message_Body ntext NULL,
	Message_IsShow tinyint NOT NULL DEFAULT 1,
	Message_Date datetime NOT NULL DEFAULT getdate()
)
GO
CREATE TABLE NewLink_Info (
	NewLink_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	NewLink_Text nvarchar(50) NOT NULL,
	NewLink_ReadMe nvarchar(200) NULL,
	NewLink_Logo nvarchar(200) NULL,
	NewLink_Url nvarchar(200) NULL,
	NewLink_Password nvarchar(50) NULL,
	NewLink_Email nvarchar(50) NULL,
	NewLink_QQ nvarchar(20) NULL
)
GO
CREATE TABLE Note_Group_Info (
	Note_Group_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	Note_Group_Name nvarchar(50) NOT NULL,
	Note_Group_ReadMe nvarchar(200) NULL,
	Note_Group_Orders int NOT NULL DEFAULT 0
)
GO
CREATE TABLE Note_Info (
	Note_ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	Note_Title nvarchar(100) NOT NULL,
	Note_Body ntext NULL,
	Note_Group_ID int NOT NULL,
	Note_Date datetime NOT NULL DEFAULT getdate(),
	Note_Time int NOT NULL DEFAULT 0,
	Note_Egg int NOT NULL DEFAULT 0,
	Note_Flower int NOT NULL DEFAULT 0
)
GO
CREATE TABLE Public_Info (
	Public_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	Public_Name nvarchar(50) NOT NULL,
	Public_Body ntext NULL
)
GO
CREATE TABLE Soft_Info (
	Soft_ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	Soft_Name nvarchar(100) NOT NULL,
	Soft_Version nvarchar(50) NULL,
	Soft_Url1 nvarchar(200) NULL,
	Soft_Url2 nvarchar(200) NULL,
	Soft_Url3 nvarchar(200) NULL,
	Soft_Size nvarchar(50) NULL,
	Soft_Author nvarchar(50) NULL,
	Soft_Email nvarchar(50) NULL,
	Soft_Image nvarchar(200) NULL,
	Soft_ReadMe ntext NULL,
	Soft_Date datetime NOT NULL DEFAULT getdate(),
	Soft_Time int NOT NULL DEFAULT 0,
	Soft_Egg int NOT NULL DEFAULT 0,
	Soft_Flower int NOT NULL DEFAULT 0
)
GO
CREATE TABLE UserPage_Info (
	UserPage_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	UserPage_Title nvarchar(100) NOT NULL,
	UserPage_Body ntext NULL
)
GO

-- Seed: every setting the site reads with Public_Info.GetBody, one administrator (admin / admin, MD5 upper-case hex)
-- and a menu to the public pages.
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'外脚本', N'');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'head脚本', N'');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'body脚本', N'');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'本站名称', N'蓝乐儿的个人主页');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'站点关键字', N'个人主页,心情日记,软件下载');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'本站网址', N'http://localhost/');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'本站LOGO', N'images/logo.gif');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'徽标', N'images/logo.gif');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'链接提示', N'欢迎交换友情链接');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'站长信箱', N'webmaster@localhost');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'站长照片', N'images/photo.gif');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'公告', N'欢迎光临本站!');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'版权', N'Copyright lanlerel');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'首页广告上', N'');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'首页广告下', N'');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'总访问量', N'0');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'最高在线', N'0');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'每页显示留言数', N'10');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'每页显示日记数', N'10');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'每页显示软件数', N'10');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'后台每页记录数', N'10');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'验证码长度', N'4');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'首页日记热点数', N'9');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'首页软件热点数', N'9');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'软件下载热点数', N'10');
INSERT INTO Public_Info (Public_Name, Public_Body) VALUES (N'心情日记热点数', N'10');
INSERT INTO Menu_Info (Menu_Text, Menu_Url, Menu_Order) VALUES (N'首页', N'index.aspx', 1);
INSERT INTO Menu_Info (Menu_Text, Menu_Url, Menu_Order) VALUES (N'个人简历', N'JianLi.aspx', 2);
INSERT INTO Menu_Info (Menu_Text, Menu_Url, Menu_Order) VALUES (N'心情日记', N'Note.aspx', 3);
INSERT INTO Menu_Info (Menu_Text, Menu_Url, Menu_Order) VALUES (N'软件下载', N'Soft.aspx', 4);
INSERT INTO Menu_Info (Menu_Text, Menu_Url, Menu_Order) VALUES (N'给我留言', N'Message.aspx', 5);
INSERT INTO Menu_Info (Menu_Text, Menu_Url, Menu_Order) VALUES (N'友情链接', N'HaveLink.aspx', 6);
INSERT INTO Admin_Info (Admin_UserName, Admin_Password, Admin_ReadMe) VALUES (N'admin', N'21232F297A57A5A743894A0E4A801FC3', N'站长');
GO
