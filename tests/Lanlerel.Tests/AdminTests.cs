// The admin area over HTTP: a test for each thing it does (signed in through login.aspx), then the error paths.
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static Lanlerel.Tests.Browser;

namespace Lanlerel.Tests;

/// <summary>
/// Tests in the xUnit collection "site" never run in parallel with each other, and each gets the
/// SiteFixture through its constructor. They share the site's database, which is why tests delete
/// the rows they add.
/// </summary>
[Collection("site")]
public class AdminTests
{
    readonly SiteFixture site;
    public AdminTests(SiteFixture site) { this.site = site; }


    /// <summary>
    /// Fills the login form with the captcha text that the page itself shows in lblYanZhengMa. The
    /// browser is returned whatever the outcome, and callers tell success from failure by the URL:
    /// Default.htm after a good login, login.aspx after a bad one.
    /// </summary>
    async Task<Browser> SignIn(string user = "admin", string password = "admin")
    {
        var b = site.NewBrowser();
        await b.Get("admin/login.aspx");
        await b.PostBack(F("TextBox1", user, "TextBox2", password, "TextBox3", b.TextOf("lblYanZhengMa"), "Button1", "登录"));
        return b;
    }

    /// Opens a list page at the page (?PageNo=n, as TurnPage links them) that shows the text.
    static async Task List(Browser b, string page, string text)
    {
        // Walks ?PageNo=1, 2, and so on until a page shows the text or has no link to the next
        // page. When the text is nowhere it ends on the last page without failing, and a later
        // Target then yields "". The trailing quote matches the single-quoted href that
        // TurnPage.Link writes, so on page 1 a link to page 20 (?PageNo=20') is not taken for one
        // to page 2 (?PageNo=2').
        for (int p = 1; ; p++)
        {
            await b.Get($"admin/ManagePage/{page}?PageNo={p}");
            if (b.Html.Contains(text) || !b.Html.Contains($"?PageNo={p + 1}'")) return;
        }
    }

    /// <summary>
    /// Cuts the HTML lazily, across line breaks, into &lt;tr&gt;...&lt;/tr&gt; pieces and returns
    /// the first that contains the text, or "" when none does. Target and Field search only inside
    /// that row, so a button or input comes from the record the test made. In the HTML the quotes
    /// around a __doPostBack argument appear as &amp;#39;, and the id must follow a '$', so
    /// "btnDel" matches a name ending in "$btnDel".
    /// </summary>
    static string Row(string html, string text) =>
        Regex.Matches(html, @"<tr\b.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).FirstOrDefault(r => r.Contains(text)) ?? "";

    /// The __doPostBack target of the LinkButton with this id in the grid row that shows the text.
    static string Target(string html, string text, string id) =>
        Regex.Match(Row(html, text), @"__doPostBack\(&#39;([^&]*\$" + id + @")&#39;").Groups[1].Value;

    /// The form name of the input with this id in the grid row that shows the text.
    static string Field(string html, string text, string id) =>
        Regex.Match(Row(html, text), @"name=""([^""]*\$" + id + @")""").Groups[1].Value;

    /// <summary>
    /// Finds the &lt;input&gt; whose name is exactly this one and returns its value attribute
    /// HTML-decoded, or "" when there is no such input or value. The pattern steps over quoted
    /// attribute values, so a '&gt;' inside one does not end the tag.
    /// </summary>
    static string Val(string html, string name)
    {
        var tag = Regex.Match(html, @"<input\b(?:[^>""]|""[^""]*"")*\bname=""" + Regex.Escape(name) + @"""(?:[^>""]|""[^""]*"")*>").Value;
        return WebUtility.HtmlDecode(Regex.Match(tag, @"\bvalue=""([^""]*)""").Groups[1].Value);
    }

    /// <summary>
    /// Returns one value from the database as a string, so counts and ids are compared as "0" or
    /// "1" or spliced back into SQL. That SQL is in SQLite's dialect: || joins columns, and a
    /// trigger below uses raise(abort).
    /// </summary>
    string Q(string sql) => site.Scalar(sql);

    /// <summary>
    /// Follows one admin through sign-in, the frame set, the menu, the server info and a list page,
    /// then checks that after logout.aspx the same list page no longer renders DataGrid1.
    /// </summary>
    [Fact]
    public async Task Login_OpensTheFramesAndServerInfo_AndLogoutEndsTheSession()
    {
        var b = await SignIn();
        Assert.EndsWith("/admin/Default.htm", b.Url.AbsolutePath);
        Assert.Matches(@"<frame[^>]*src=""left.aspx""", b.Html);
        Assert.Matches(@"<frame[^>]*name=""main""[^>]*src=""main.aspx""", b.Html);
        await b.Get("admin/left.aspx");
        Assert.Contains(@"href=""ManagePage/RiJiGuanLi.aspx?PageNo=1"" target=""main""", b.Html);
        await b.Get("admin/main.aspx");
        Assert.Contains("服务器端口:" + b.Url.Port, b.TextOf("lblSystem"));
        await b.Get("admin/ManagePage/GuanLiYuanGuanLi.aspx?PageNo=1");
        Assert.Contains("DataGrid1", b.Html);

        Assert.EndsWith("/index.aspx", await b.RedirectOf("admin/logout.aspx"));
        await b.Get("admin/ManagePage/GuanLiYuanGuanLi.aspx?PageNo=1");
        Assert.DoesNotContain("DataGrid1", b.Html);
    }

    /// <summary>
    /// An anonymous request to a list page gets nothing but a script sending the top window to the
    /// login page. The second half takes the delete postback target while signed in, signs out and
    /// posts it again, and the menu row must still be there afterwards.
    /// </summary>
    [Fact]
    public async Task ManagePage_WithoutSession_ShowsNoDataAndRunsNoAction()
    {
        string name = New("无权菜单");
        // The value site.Sql returns is used as the new row's Menu_ID, here and in the later
        // inserts.
        long id = site.Sql($"insert into Menu_Info(Menu_Text,Menu_Url,Menu_Order) values('{name}','x.aspx',0)");
        var anonymous = site.NewBrowser();
        await anonymous.Get("admin/ManagePage/CaiDanGuanLi.aspx?PageNo=1");
        Assert.Equal("<script>window.parent.location.href('../login.aspx')</script>", anonymous.Html.Trim());

        var b = await SignIn();
        await List(b, "CaiDanGuanLi.aspx", name);
        string delete = Target(b.Html, name, "btnDel");
        // Target is "" when the row or its button is missing, and the replay below would then test
        // nothing.
        Assert.NotEqual("", delete);
        await b.RedirectOf("admin/logout.aspx");
        await b.PostBack(F(), delete);
        Assert.DoesNotContain(name, b.Html);
        Assert.Equal("1", Q($"select count(*) from Menu_Info where Menu_ID={id}"));
        site.Sql($"delete from Menu_Info where Menu_ID={id}");
    }

    [Fact]
    public async Task Diaries_AddEditDelete()
    {
        // The group is inserted directly so that the new-diary form offers a known option. The
        // diary is then found by title, group and body together.
        long group = site.Sql($"insert into Note_Group_Info(Note_Group_Name,Note_Group_ReadMe,Note_Group_Orders) values('{New("组")}','',0)");
        string title = New("日记");
        var b = await SignIn();
        await b.Get("admin/ManagePage/XinRiJi.aspx");
        Assert.Contains($"<option value=\"{group}\">", b.Html);
        await b.PostBack(F("txtName", title, "ddlGroup", group.ToString(), "content1", "<p>今天</p>"), "btnOK");
        Assert.Contains("alert('添加日记成功!');location.href='RiJiGuanLi.aspx?PageNo=1'", b.Html);
        string id = Q($"select Note_ID from Note_Info where Note_Title='{title}' and Note_Group_ID={group} and Note_Body='<p>今天</p>'");

        await List(b, "RiJiGuanLi.aspx", title);
        Assert.Matches(@"共\d+条记录 第\d+/\d+页", b.TextOf("lblPage"));
        await b.PostBack(F(), Target(b.Html, title, "btnEdit"));
        // Edit opens the form with ?id= set to the diary's Note_ID, and the body comes back
        // unchanged in content1.
        Assert.Equal("?id=" + id, b.Url.Query);
        Assert.Equal("<p>今天</p>", Val(b.Html, "content1"));
        await b.PostBack(F("txtName", title + "改"), "btnOK");
        // Only a new title is given, and the joined result shows that the body was kept.
        Assert.Equal(title + "改|<p>今天</p>", Q($"select Note_Title||'|'||Note_Body from Note_Info where Note_ID={id}"));

        await List(b, "RiJiGuanLi.aspx", title + "改");
        await b.PostBack(F(), Target(b.Html, title + "改", "btnDel"));
        Assert.Equal("0", Q($"select count(*) from Note_Info where Note_ID={id}"));
    }

    [Fact]
    public async Task DiaryGroups_AddOrderEditDelete()
    {
        string name = New("日记组");
        var b = await SignIn();
        await b.Get("admin/ManagePage/XinRiJiZu.aspx");
        await b.PostBack(F("txtName", name, "txtOrder", "3", "content1", "组说明"), "btnOK");
        Assert.Contains("alert('添加新组成功!');location.href='RiJiZuGuanLi.aspx?PageNo=1'", b.Html);
        string id = Q($"select Note_Group_ID from Note_Group_Info where Note_Group_Name='{name}' and Note_Group_ReadMe='组说明'");

        await List(b, "RiJiZuGuanLi.aspx", name);
        // The order is edited inside the grid: the row's own txtOrder input is posted as 7 with
        // lblUpdate as the postback target.
        await b.PostBack(F(Field(b.Html, name, "txtOrder"), "7"), "lblUpdate");
        Assert.Equal("7", Q($"select Note_Group_Orders from Note_Group_Info where Note_Group_ID={id}"));

        await b.PostBack(F(), Target(b.Html, name, "btnEdit"));
        Assert.Equal(name, Val(b.Html, "txtName"));
        Assert.Equal("组说明", Val(b.Html, "content1"));
        await b.PostBack(F("txtName", name + "改"), "btnOK");
        // The order 7 set in the grid must survive the full edit of the name.
        Assert.Equal(name + "改|7", Q($"select Note_Group_Name||'|'||Note_Group_Orders from Note_Group_Info where Note_Group_ID={id}"));

        await List(b, "RiJiZuGuanLi.aspx", name + "改");
        await b.PostBack(F(), Target(b.Html, name + "改", "btnDel"));
        Assert.Equal("0", Q($"select count(*) from Note_Group_Info where Note_Group_ID={id}"));
    }

    [Fact]
    public async Task Software_AddWithAllFields_EditKeepsThem_Delete()
    {
        string name = New("软件");
        var fields = F("txtVersion", "1.2", "txtUrl1", "http://d.example/1.zip", "txtUrl2", "http://d.example/2.zip", "txtUrl3", "http://d.example/3.zip",
            "txtSize", "3MB", "txtAuthor", "作者", "txtEmail", "a@d.example", "txtImage", "images/s.gif", "content1", "<b>说明</b>");
        const string cols = "Soft_Version||'|'||Soft_Url1||'|'||Soft_Url2||'|'||Soft_Url3||'|'||Soft_Size||'|'||Soft_Author||'|'||Soft_Email||'|'||Soft_Image||'|'||Soft_ReadMe";
        // expected relies on fields.Values coming out in the order the pairs were written, which
        // matches cols column for column, from Soft_Version to Soft_ReadMe.
        string expected = string.Join("|", fields.Values);
        var b = await SignIn();
        await b.Get("admin/ManagePage/XinRuanJian.aspx");
        // Adds txtName to a copy, so fields itself keeps only the columns in cols.
        await b.PostBack(new Dictionary<string, string>(fields) { ["txtName"] = name }, "btnOK");
        Assert.Contains("alert('添加软件成功!');location.href='RuanJianGuanLi.aspx?PageNo=1'", b.Html);
        string id = Q($"select Soft_ID from Soft_Info where Soft_Name='{name}'");
        Assert.Equal(expected, Q($"select {cols} from Soft_Info where Soft_ID={id}"));

        await List(b, "RuanJianGuanLi.aspx", name);
        await b.PostBack(F(), Target(b.Html, name, "btnEdit"));
        // Every field typed on the add form must come back in its input on the edit form.
        foreach (var f in fields) Assert.Equal(f.Value, Val(b.Html, f.Key));
        await b.PostBack(F("txtName", name + "改"), "btnOK");
        Assert.Equal(expected, Q($"select {cols} from Soft_Info where Soft_ID={id} and Soft_Name='{name}改'"));

        await List(b, "RuanJianGuanLi.aspx", name + "改");
        await b.PostBack(F(), Target(b.Html, name + "改", "btnDel"));
        Assert.Equal("0", Q($"select count(*) from Soft_Info where Soft_ID={id}"));
    }

    [Fact]
    public async Task Menu_AddOrderEdit_ShowsOnThePublicPages()
    {
        string name = New("菜单");
        var b = await SignIn();
        await b.Get("admin/ManagePage/XinCaiDan.aspx");
        await b.PostBack(F("txtName", name, "txtUrl", "Soft.aspx", "txtOrder", "3"), "btnOK");
        Assert.Contains("alert('添加新菜单成功!');location.href='CaiDanGuanLi.aspx?PageNo=1'", b.Html);
        string id = Q($"select Menu_ID from Menu_Info where Menu_Text='{name}' and Menu_Url='Soft.aspx'");

        await List(b, "CaiDanGuanLi.aspx", name);
        // This is the same in-grid order edit as for diary groups, here with 8.
        await b.PostBack(F(Field(b.Html, name, "txtOrder"), "8"), "lblUpdate");
        Assert.Equal("8", Q($"select Menu_Order from Menu_Info where Menu_ID={id}"));

        await b.PostBack(F(), Target(b.Html, name, "btnEdit"));
        Assert.Equal(name, Val(b.Html, "txtName"));
        await b.PostBack(F("txtUrl", "Note.aspx"), "btnOK");
        // Saving the edit sends the browser back to the menu list.
        Assert.EndsWith("/CaiDanGuanLi.aspx", b.Url.AbsolutePath);
        await b.Get("index.aspx");
        // The public page must show the menu with its new URL in exactly this markup, including
        // the space before '>'.
        Assert.Contains($"<a href='Note.aspx' >{name}</a>", b.Html);
        site.Sql($"delete from Menu_Info where Menu_ID={id}");
    }

    [Fact]
    public async Task Administrators_AddEdit_EmptyPasswordKeepsTheOld_NewOneSignsIn()
    {
        string user = New("adm");
        var b = await SignIn();
        // With no id, the edit-administrator page sends the browser on to main.aspx.
        Assert.EndsWith("/admin/main.aspx", await b.RedirectOf("admin/ManagePage/XiuGaiGuanLiYuanXinXi.aspx"));
        await b.Get("admin/ManagePage/XinGuanLiYuan.aspx");
        // Passwords that differ (pw1 and pw9) must add no account.
        await b.PostBack(F("txtUserName", user, "txtPwd1", "pw1", "txtPwd2", "pw9", "txtReadMe", "新管理员"), "btnOK");
        Assert.Equal("0", Q($"select count(*) from Admin_Info where Admin_UserName='{user}'"));
        await b.PostBack(F("txtUserName", user, "txtPwd1", "pw1", "txtPwd2", "pw1", "txtReadMe", "新管理员"), "btnOK");
        Assert.Contains("alert('添加管理员成功!');location.href='GuanLiYuanGuanLi.aspx?PageNo=1'", b.Html);

        await List(b, "GuanLiYuanGuanLi.aspx", user);
        await b.PostBack(F(), Target(b.Html, user, "btnEdit"));
        Assert.Equal(user, Val(b.Html, "txtUserName"));
        // Only txtReadMe is given here. Signing in afterwards with a new browser shows that pw1
        // still works.
        await b.PostBack(F("txtReadMe", "改过"), "btnOK");
        Assert.Contains("alert('修改管理员信息成功!');location.href='GuanLiYuanGuanLi.aspx?PageNo=1'", b.Html);
        Assert.Equal("改过", Q($"select Admin_ReadMe from Admin_Info where Admin_UserName='{user}'"));
        Assert.EndsWith("/Default.htm", (await SignIn(user, "pw1")).Url.AbsolutePath);

        await List(b, "GuanLiYuanGuanLi.aspx", user);
        await b.PostBack(F(), Target(b.Html, user, "btnEdit"));
        // The password is read as stored, so the refused change below can be compared against it.
        string password = Q($"select Admin_Password from Admin_Info where Admin_UserName='{user}'");
        await b.PostBack(F("txtPwd1", "pw2", "txtPwd2", "pw8"), "btnOK");
        Assert.Equal(password, Q($"select Admin_Password from Admin_Info where Admin_UserName='{user}'"));
        await b.PostBack(F("txtPwd1", "pw2", "txtPwd2", "pw2"), "btnOK");
        // The matching pair replaces the password: pw2 reaches Default.htm, and pw1 is sent back
        // to login.aspx.
        Assert.EndsWith("/Default.htm", (await SignIn(user, "pw2")).Url.AbsolutePath);
        Assert.EndsWith("/login.aspx", (await SignIn(user, "pw1")).Url.AbsolutePath);

        await List(b, "GuanLiYuanGuanLi.aspx", user);
        await b.PostBack(F(), Target(b.Html, user, "btnDel"));
        Assert.Equal("0", Q($"select count(*) from Admin_Info where Admin_UserName='{user}'"));
    }

    [Fact]
    public async Task Resume_AddOrder_ShowsOnTheResumePage()
    {
        string name = New("简历");
        var b = await SignIn();
        await b.Get("admin/ManagePage/XinJianLi.aspx");
        await b.PostBack(F("txtName", name, "txtOrder", "2", "content1", "<i>内容</i>"), "btnOK");
        Assert.Contains("alert('添加新简历项成功!');location.href='JianLiGuanLi.aspx?PageNo=1'", b.Html);
        string id = Q($"select Author_ID from Author_Info where Author_Text='{name}' and Author_Body='<i>内容</i>'");

        await List(b, "JianLiGuanLi.aspx", name);
        await b.PostBack(F(Field(b.Html, name, "txtOrder"), "9"), "lblUpdate");
        Assert.Equal("9", Q($"select Author_Order from Author_Info where Author_ID={id}"));
        await b.PostBack(F(), Target(b.Html, name, "btnEdit"));
        Assert.Equal("<i>内容</i>", Val(b.Html, "content1"));

        await b.Get("JianLi.aspx");
        // The public resume page puts the item's name and body in neighbouring table cells.
        Assert.Contains($"{name}:</TD><TD><i>内容</i>", b.Html);
        // An id with no record must still give a normal 200 page.
        await b.Get("admin/ManagePage/XinJianLi.aspx?id=999999");
        Assert.Equal(HttpStatusCode.OK, b.Status);
        site.Sql($"delete from Author_Info where Author_ID={id}");
    }

    [Fact]
    public async Task Links_AddRefusesEmptyPassword_LogoFlag_EditKeepsPassword()
    {
        string name = New("友链");
        var b = await SignIn();
        await b.Get("admin/ManagePage/XinLianJie.aspx");
        await b.PostBack(F("txtName", name, "txtUrl", "http://l.example/", "txtLogo", "http://l.example/l.gif", "txtEmail", "l@l.example", "txtQQ", "12345", "txtReadMe", "说明"), "btnOK");
        // Without txtPwd the add is refused with an alert, and no row is written.
        Assert.Contains("alert('密码不能为空!')", b.Html);
        Assert.Equal("0", Q($"select count(*) from Link_Info where Link_Text='{name}'"));
        // Only txtPwd is given on this second try. The row asserted below must still have the
        // name, and Link_IsLogo is 0 even though a logo URL was typed.
        await b.PostBack(F("txtPwd", "lp"), "btnOK");
        Assert.Contains("alert('添加链接成功!');location.href='LianJieGuanLi.aspx?PageNo=1'", b.Html);
        string id = Q($"select Link_ID from Link_Info where Link_Text='{name}' and Link_Password='lp' and Link_IsLogo=0");

        await List(b, "LianJieGuanLi.aspx", name);
        // Checking the row's ckbShowLogo and posting btnMod sets Link_IsLogo to 1.
        await b.PostBack(F(Field(b.Html, name, "ckbShowLogo"), "on"), "btnMod");
        Assert.Equal("1", Q($"select Link_IsLogo from Link_Info where Link_ID={id}"));

        await b.PostBack(F(), Target(b.Html, name, "btnEdit"));
        Assert.Equal("12345", Val(b.Html, "txtQQ"));
        await b.PostBack(F("txtReadMe", "新说明"), "btnOK");
        // The edit gave only txtReadMe, so the stored password must stay lp and the logo flag 1.
        Assert.Equal("lp|新说明|1", Q($"select Link_Password||'|'||Link_ReadMe||'|'||Link_IsLogo from Link_Info where Link_ID={id}"));
        site.Sql($"delete from Link_Info where Link_ID={id}");
    }

    [Fact]
    public async Task LinkApplications_AcceptInsertsOrUpdates_RejectRemoves()
    {
        // There are four applications. fresh has no Link_Info row and an empty logo and QQ,
        // existing and failing already have rows with old values, and rejected is only ever
        // refused.
        string fresh = New("申请"), existing = New("已有"), rejected = New("拒绝"), failing = New("failing");
        site.Sql($"insert into Link_Info(Link_Text,Link_Url,Link_Password,Link_IsLogo) values('{existing}','http://old.example/','old',0),('{failing}','http://old.example/','old',0)");
        foreach (var n in new[] { fresh, existing, rejected, failing })
            site.Sql("insert into NewLink_Info(NewLink_Text,NewLink_Url,NewLink_Logo,NewLink_ReadMe,NewLink_Email,NewLink_QQ,NewLink_Password) " +
                $"values('{n}','http://{n}.example/','{(n == fresh ? "" : $"http://{n}.example/l.gif")}','读我{n}','m@{n}.example','{(n == fresh ? "" : "777")}','pw{n}')");
        const string cols = "Link_Url||'|'||Link_Logo||'|'||Link_ReadMe||'|'||Link_Email||'|'||Link_QQ||'|'||Link_Password||'|'||Link_IsLogo";
        var b = await SignIn();
        foreach (var n in new[] { fresh, existing })
        {
            await List(b, "ZiZhuLianJieGuanLi.aspx", n);
            await b.PostBack(F(), Target(b.Html, n, "btnAccept"));
            // Accepting copies every field, and for fresh the empty logo and QQ leave nothing
            // between their bars. For existing the old row is updated in place, so its count stays
            // 1 and not 2. In both cases the application row is removed.
            Assert.Equal(n == fresh ? $"http://{n}.example/||读我{n}|m@{n}.example||pw{n}|0" : $"http://{n}.example/|http://{n}.example/l.gif|读我{n}|m@{n}.example|777|pw{n}|0",
                Q($"select {cols} from Link_Info where Link_Text='{n}'"));
            Assert.Equal("1", Q($"select count(*) from Link_Info where Link_Text='{n}'"));
            Assert.Equal("0", Q($"select count(*) from NewLink_Info where NewLink_Text='{n}'"));
        }
        // A link the database refuses to update: its application stays
        site.Sql($"create trigger {failing} before update on Link_Info when NEW.Link_Text='{failing}' begin select raise(abort,'refused'); end");
        // The trigger aborts any update to the failing link, so accepting it must leave both its
        // application and its old URL in place, which one joined query checks.
        await List(b, "ZiZhuLianJieGuanLi.aspx", failing);
        await b.PostBack(F(), Target(b.Html, failing, "btnAccept"));
        Assert.Equal("1|http://old.example/", Q($"select (select count(*) from NewLink_Info where NewLink_Text='{failing}')||'|'||Link_Url from Link_Info where Link_Text='{failing}'"));
        await List(b, "ZiZhuLianJieGuanLi.aspx", rejected);
        // Refusing an application removes it without adding a link.
        await b.PostBack(F(), Target(b.Html, rejected, "btnDel"));
        Assert.Equal("0", Q($"select count(*) from NewLink_Info where NewLink_Text='{rejected}'"));
        Assert.Equal("0", Q($"select count(*) from Link_Info where Link_Text='{rejected}'"));
        site.Sql($"delete from Link_Info where Link_Text in ('{fresh}','{existing}','{failing}')");
        site.Sql($"delete from NewLink_Info where NewLink_Text='{failing}'");
    }

    [Fact]
    public async Task Messages_PublicAndPrivateNewestFirst_Delete()
    {
        string pub = New("公开"), older = New("旧短信"), newer = New("新短信");
        // All three messages are dated 2099 so that they are expected on page 1 without paging.
        // newer is dated one day after older.
        site.Sql($"insert into Message_Info(Message_Author,Message_Body,Message_IsShow,Message_Date) values('<甲>','{pub}',1,'2099-01-01 10:00:00')");
        site.Sql($"insert into Message_Info(Message_Author,Message_Body,Message_IsShow,Message_Date) values('<乙>','{older}',0,'2099-01-01 10:00:00')");
        site.Sql($"insert into Message_Info(Message_Author,Message_Body,Message_IsShow,Message_Date) values('丙','{newer}',0,'2099-01-02 10:00:00')");
        var b = await SignIn();
        // The public message list must show pub but not older, which is private, and must
        // HTML-encode the author's angle brackets.
        await b.Get("admin/ManagePage/LiuYanGuanLi.aspx?PageNo=1");
        Assert.Contains(pub, b.Html);
        Assert.Contains("&lt;甲&gt;", b.Html);
        Assert.DoesNotContain(older, b.Html);
        await b.PostBack(F(), Target(b.Html, pub, "btnDel"));
        Assert.Equal("0", Q($"select count(*) from Message_Info where Message_Body='{pub}'"));

        await b.Get("admin/ManagePage/DuanXinGuanLi.aspx?PageNo=1");
        Assert.DoesNotContain(pub, b.Html);
        Assert.Contains("&lt;乙&gt;", b.Html);
        // The private list must show newer before older, that is, newest first.
        Assert.True(b.Html.IndexOf(newer) >= 0 && b.Html.IndexOf(newer) < b.Html.IndexOf(older));
        await b.PostBack(F(), Target(b.Html, older, "btnDel"));
        Assert.Equal("0", Q($"select count(*) from Message_Info where Message_Body='{older}'"));
        // After the delete postback the list is shown again and must still hold newer.
        Assert.Contains(newer, b.Html);
        site.Sql($"delete from Message_Info where Message_Body='{newer}'");
    }

    [Fact]
    public async Task Boards_AddEditMove_HomePageShowsTheChange_Delete()
    {
        string name = New("版面"), body = New("版面内容");
        var b = await SignIn();
        await b.Get("admin/ManagePage/BanMianXiuGai.aspx");
        await b.PostBack(F("txtName", name, "lstAlign", "Right", "txtOrder", "1", "content1", body), "btnOK");
        Assert.Contains("alert('添加新版面成功!');location.href='BanMianGuanLi.aspx?PageNo=1'", b.Html);
        await b.Get("index.aspx");
        // The body of a Right board must come after the right-hand table's id in the home page
        // HTML.
        Assert.True(b.Html.IndexOf(body) > b.Html.IndexOf("id=\"tblRight\""));

        await List(b, "BanMianGuanLi.aspx", name);
        await b.PostBack(F(), Target(b.Html, name, "btnEdit"));
        // The edit form must preselect Right, and the pattern accepts the selected attribute
        // either before or after value.
        Assert.Matches(@"<option[^>]*selected[^>]*value=""Right""|<option[^>]*value=""Right""[^>]*selected", b.Html);
        await b.PostBack(F("lstAlign", "Center", "content1", body + "改"), "btnOK");
        await b.Get("index.aspx");
        int at = b.Html.IndexOf(body + "改");
        // Once moved to Center, the changed body must fall between tblNewLanMu and tblRight.
        Assert.True(at > b.Html.IndexOf("id=\"tblNewLanMu\"") && at < b.Html.IndexOf("id=\"tblRight\""));

        await List(b, "BanMianGuanLi.aspx", name);
        await b.PostBack(F(), Target(b.Html, name, "btnDel"));
        Assert.Equal("0", Q($"select count(*) from Board_Info where Board_Name='{name}'"));
    }

    [Fact]
    public async Task UserPages_AddEdit_UserPageShowsIt_Delete()
    {
        string title = New("自定义页");
        var b = await SignIn();
        await b.Get("admin/ManagePage/XinZiDiYiYe.aspx");
        await b.PostBack(F("txtName", title, "content1", "<u>页内容</u>"), "btnOK");
        Assert.Contains("alert('添加日记成功!');location.href='ZiDiYiYeGuanLi.aspx?PageNo=1'", b.Html);
        string id = Q($"select UserPage_ID from UserPage_Info where UserPage_Title='{title}'");

        await List(b, "ZiDiYiYeGuanLi.aspx", title);
        await b.PostBack(F(), Target(b.Html, title, "btnEdit"));
        Assert.Equal("?id=" + id, b.Url.Query);
        await b.PostBack(F("content1", "<u>新内容</u>"), "btnOK");
        // The public page for that id must show the title and the edited body.
        await b.Get("UserPage.aspx?id=" + id);
        Assert.Contains(title, b.Html);
        Assert.Contains("<u>新内容</u>", b.Html);

        await List(b, "ZiDiYiYeGuanLi.aspx", title);
        await b.PostBack(F(), Target(b.Html, title, "btnDel"));
        Assert.Equal("0", Q($"select count(*) from UserPage_Info where UserPage_ID={id}"));
    }

    [Fact]
    public async Task Settings_BasicNoticeAdsScripts_ShowOnThePublicPages()
    {
        string name = New("站名"), notice = New("公告"), top = New("上广告"), bottom = New("下广告"), head = New("head"), body = New("body");
        // The current site name and notice are read first so that the test can put them back at
        // the end.
        string oldName = Q("select Public_Body from Public_Info where Public_Name='本站名称'"), oldNotice = Q("select Public_Body from Public_Info where Public_Name='公告'");
        var b = await SignIn();
        await b.Get("admin/ManagePage/JiBenSheZhi.aspx");
        Assert.Equal(oldName, Val(b.Html, "txtName"));
        // Whatever txtRecord shows must still be stored under that setting after the four saves
        // that follow.
        string record = Val(b.Html, "txtRecord");
        await b.PostBack(F("txtName", name), "btnOK");
        await b.Get("admin/ManagePage/GongGaoGuanLi.aspx");
        await b.PostBack(F("content1", notice), "btnOK");
        await b.Get("admin/ManagePage/GuangGaoGuanLi.aspx");
        await b.PostBack(F("txtTopAd", top, "txtBottomAd", bottom), "btnOK");
        await b.Get("admin/ManagePage/JiaoBenGuanLi.aspx");
        await b.PostBack(F("txtHead", $"<meta name=\"{head}\">", "txtBody", $"<!--{body}-->"), "btnOK");
        Assert.Equal(record, Q("select Public_Body from Public_Info where Public_Name='后台每页记录数'"));

        await b.Get("index.aspx");
        Assert.Contains($"<title>{name}[", b.Html);
        // The head script must end just before </head>, and the site name must open the title,
        // followed by '['.
        foreach (var s in new[] { notice, top, bottom, $"<meta name=\"{head}\"></head>", $"<!--{body}-->" }) Assert.Contains(s, b.Html);

        await b.Get("admin/ManagePage/JiBenSheZhi.aspx");
        await b.PostBack(F("txtName", oldName), "btnOK");
        await b.Get("admin/ManagePage/GongGaoGuanLi.aspx");
        await b.PostBack(F("content1", oldNotice), "btnOK");
        // Ads and scripts are cleared by SQL, while the name and notice go back through their
        // forms, and the last assert checks that the name did.
        site.Sql("update Public_Info set Public_Body='' where Public_Name in ('首页广告上','首页广告下','head脚本','body脚本')");
        Assert.Equal(oldName, Q("select Public_Body from Public_Info where Public_Name='本站名称'"));
    }

    [Fact]
    public async Task ColumnEditor_ShowsOneValue_SavesTheTypedText_GoesBackWithoutParameters()
    {
        long id = site.Sql("insert into UserPage_Info(UserPage_Title,UserPage_Body) values('单列','旧值')");
        var b = await SignIn();
        // PublicTable shows one column of one row, picked by table, key name, key value and column
        // in the query string.
        await b.Get($"admin/ManagePage/PublicTable.aspx?TableName=UserPage_Info&PrimaryKeyName=UserPage_ID&PrimaryKeyValue={id}&ColoumnName=UserPage_Body");
        Assert.Equal("旧值", Val(b.Html, "content1"));
        // The saved text contains an apostrophe and must be stored exactly as typed.
        await b.PostBack(F("content1", "它's 新值"), "btnOK");
        Assert.Equal("它's 新值", Q($"select UserPage_Body from UserPage_Info where UserPage_ID={id}"));

        await b.Get("admin/ManagePage/PublicTable.aspx?TableName=UserPage_Info");
        // Without the key and column parameters the page only sends the browser back one page.
        Assert.Contains("window.history.go(-1)", b.Html);
        site.Sql($"delete from UserPage_Info where UserPage_ID={id}");
    }

    [Fact]
    public async Task Login_RefusesWrongPasswordAndWrongCaptcha()
    {
        var b = site.NewBrowser();
        await b.Get("admin/login.aspx");
        // A wrong password with the right captcha stays on login.aspx.
        await b.PostBack(F("TextBox1", "admin", "TextBox2", "wrong", "TextBox3", b.TextOf("lblYanZhengMa"), "Button1", "登录"));
        Assert.EndsWith("/admin/login.aspx", b.Url.AbsolutePath);
        // The second try posts the right password with a wrong captcha from the login page the
        // first try left, and it must get the captcha alert.
        await b.PostBack(F("TextBox1", "admin", "TextBox2", "admin", "TextBox3", "x", "Button1", "登录"));
        Assert.EndsWith("/admin/login.aspx", b.Url.AbsolutePath);
        Assert.Contains("alert('验证码错误!')", b.Html);
        await b.Get("admin/ManagePage/GuanLiYuanGuanLi.aspx?PageNo=1");
        // Neither try may leave a session, so the list page must not render its grid.
        Assert.DoesNotContain("DataGrid1", b.Html);
    }
}
