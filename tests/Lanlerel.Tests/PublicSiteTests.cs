// The public site over HTTP: a test for each thing it does, then the error paths the pages check.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static Lanlerel.Tests.Browser;

namespace Lanlerel.Tests;

/// <summary>
/// xUnit runs the test classes of one collection one after another and passes the shared fixture
/// through the constructor. Rows inserted by one test stay in the database for the others, so each
/// test makes its names unique with New and asserts only on its own rows or on counts read just
/// before.
/// </summary>
[Collection("site")]
public class PublicSiteTests
{
    /// <summary>
    /// The one running site and database that every test here reaches: pages through the browsers
    /// it hands out, rows through Q and Insert.
    /// </summary>
    readonly SiteFixture site;
    public PublicSiteTests(SiteFixture site) { this.site = site; }


    /// An image button's click, as a browser posts it.
    static Dictionary<string, string> Click(string name, params string[] kv) => new(F(kv)) { [name + ".x"] = "5", [name + ".y"] = "5" };

    /// <summary>
    /// Convert.ToHexString writes upper-case hex, and the link tests compare stored passwords
    /// against exactly this form of the hash.
    /// </summary>
    static string Md5(string s) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s)));

    /// <summary>
    /// Takes the first input tag with this id, then its double-quoted value attribute,
    /// HTML-decoded. A missing input or value gives "", so an emptied box and an absent one read
    /// the same.
    /// </summary>
    static string Value(string html, string id) =>
        WebUtility.HtmlDecode(Regex.Match(Regex.Match(html, @"<input[^>]*\bid=""" + id + @"""[^>]*>").Value, @"\bvalue=""([^""]*)""").Groups[1].Value);

    /// <summary>
    /// The query's single result as text, so it can be compared directly with a label's text.
    /// </summary>
    string Q(string sql) => site.Scalar(sql);

    /// <summary>
    /// The tests use the returned number as the id of the row just inserted, for building page
    /// links and later queries.
    /// </summary>
    long Insert(string sql) => site.Sql(sql);

    [Fact]
    public async Task Home_page_shows_boards_menu_notice_newest_and_hot_lists_ads_and_copyright()
    {
        // Every name carries a random suffix, so a match can only come from this test's rows.
        string left = New("L"), right = New("R"), center = New("C"), menu = New("M"), note = New("N"), soft = New("S"), ad = New("AD");
        Insert($"insert into Board_Info(Board_Name,Board_Body,Board_Order,Board_Align) values ('{left}','lb',1,'Left'),('{right}','rb',1,'Right'),('{center}','cb',1,'Center')");
        Insert($"insert into Menu_Info(Menu_Text,Menu_Url,Menu_Order) values ('{menu}','Note.aspx',99)");
        // A date far ahead and a large Note_Time are meant to put this note in both the newest
        // list and the hot list. The title carries "<1>" so that its encoding can be checked
        // later.
        Insert($"insert into Note_Info(Note_Title,Note_Body,Note_Group_ID,Note_Date,Note_Time) values ('{note} <1>','b',0,'2098-01-01 00:00:00',100000)");
        Insert($"insert into Soft_Info(Soft_Name,Soft_Date,Soft_Time) values ('{soft} <1>','2098-01-01 00:00:00',100000)");
        // Both ad slots get the same text, so each rotator label must show exactly that text.
        Insert($"update Public_Info set Public_Body='{ad}' where Public_Name in ('首页广告上','首页广告下')");
        var b = site.NewBrowser();
        await b.Get("index.aspx");
        Assert.Equal(HttpStatusCode.OK, b.Status);
        Assert.Contains("<title>蓝乐儿的个人主页[首页]</title>", b.Html);
        Assert.Contains(left, b.TextOf("tblLeft"));
        Assert.Contains(right, b.TextOf("tblRight"));
        Assert.Contains(center, b.TextOf("tblNewLanMu"));
        Assert.Contains($"<a href='Note.aspx' >{menu}</a>", b.Html);
        Assert.Contains("src='images/logo.gif'", b.Html);
        Assert.Equal("欢迎光临本站!", b.TextOf("NoticeControl1_lblGongGao"));
        Assert.Contains(note, b.TextOf("NoteControl1_lblNewNineNote"));
        Assert.Contains(soft, b.TextOf("SoftControl1_lblNewNimeSoft"));
        Assert.Contains(note, b.TextOf("WebHotControl1_lblHot"));
        Assert.Contains(soft, b.TextOf("WebHotControl1_lblHot"));
        // The encoded title must appear exactly twice as link text, once in the newest list and
        // once in the hot list.
        foreach (var title in new[] { note, soft }) Assert.Equal(2, Regex.Matches(b.Html, Regex.Escape($">{title} &lt;1&gt;</a>")).Count);
        Assert.Equal(ad, b.TextOf("TopAdRotatorControl1_lblAdRotatorTop"));
        Assert.Equal(ad, b.TextOf("ButtomAdRotatorControl1_lblAdRotatorButtom"));
        Assert.Equal("Copyright lanlerel", b.TextOf("ButtomControl1_lblCopyright"));
        Assert.Contains("name=\"SearchControl1$TextBox1\"", b.Html);
    }

    [Fact]
    public async Task Resume_shows_the_author_items_in_their_order()
    {
        string first = New("A"), second = New("B");
        // The second item is inserted first but has the lower order value, so the order on the
        // page has to come from Author_Order rather than from insertion order.
        Insert($"insert into Author_Info(Author_Text,Author_Body,Author_Order) values ('{second}','two',-1),('{first}','one',-2)");
        var b = site.NewBrowser();
        await b.Get("JianLi.aspx");
        var text = b.TextOf("lblAdminInfo");
        Assert.Contains($"{first}:one", text);
        Assert.True(text.IndexOf(first) < text.IndexOf(second));
    }

    [Fact]
    public async Task Guestbook_pages_posts_keeps_private_messages_out_and_clears()
    {
        // Raising every Message_IsShow by 10 hides all messages for one request, so the empty
        // guestbook can be seen. The next line restores the values straight after the page is
        // fetched.
        Insert("update Message_Info set Message_IsShow=Message_IsShow+10");
        var empty = site.NewBrowser();
        await empty.Get("Message.aspx");
        Insert("update Message_Info set Message_IsShow=Message_IsShow-10");
        Assert.Equal("1/1", empty.TextOf("lblCurrentPage"));
        Assert.DoesNotContain("btnNext", empty.Html);
        Assert.DoesNotContain("Message.aspx?Page=2", empty.Html);

        // Eleven shown messages dated 1990 are older than any other, so with newest first the
        // oldest one, old-00, falls on the last page.
        for (int i = 0; i <= 10; i++)
            Insert($"insert into Message_Info(Message_Author,Message_Body,Message_IsShow,Message_Date) values ('old','old-{i:00}',1,'1990-01-01 00:00:{i:00}')");
        var b = site.NewBrowser();
        await b.Get("Message.aspx");
        Assert.DoesNotContain("old-00", b.TextOf("lblMessages"));
        // The label reads "current/total", and the total depends on how many messages other tests
        // have left.
        int pages = int.Parse(b.TextOf("lblCurrentPage").Split('/')[1]);
        await b.PostBack(Click("btnLast"));
        Assert.Contains("old-00", b.TextOf("lblMessages"));
        Assert.Equal($"{pages}/{pages}", b.TextOf("lblCurrentPage"));
        await b.PostBack(Click("btnPrevious"));
        Assert.Equal($"{pages - 1}/{pages}", b.TextOf("lblCurrentPage"));
        await b.PostBack(Click("btnFirst"));
        await b.PostBack(Click("btnNext"));
        Assert.Equal($"2/{pages}", b.TextOf("lblCurrentPage"));
        // A page number typed into the box with GO jumps straight to that page, here the last one.
        await b.PostBack(F("txtPageCount", pages.ToString(), "btnGoToPage", "GO"));
        Assert.Contains("old-00", b.TextOf("lblMessages"));
        // The previous post left the list on the last page, so a non-numeric entry must leave it
        // there.
        await b.PostBack(F("txtPageCount", "abc", "btnGoToPage", "GO"));
        Assert.Equal($"{pages}/{pages}", b.TextOf("lblCurrentPage"));
        // A Page parameter that is not a number falls back to page one.
        await b.Get("Message.aspx?Page=x");
        Assert.Equal($"1/{pages}", b.TextOf("lblCurrentPage"));

        // The markup in the public text checks that it is shown encoded: TextOf decodes, so the
        // raw text must come back.
        string shown = New("public <message> "), hidden = New("private message ");
        await b.Get("Message.aspx");
        // The captcha is read from the page's own label, so the post passes the check.
        await b.PostBack(F("txtAuthor", "guest", "content1", shown, "txtYanZhengMa", b.TextOf("lblYanZhengMa"), "Button1", "提交留言"));
        Assert.Contains(shown, b.TextOf("lblMessages"));
        // Choosing RadioButton2 in the IsShow group stores the message as private. The page then
        // redirects to its first page, and the private text must not appear.
        await b.PostBack(F("txtAuthor", "guest", "content1", hidden, "IsShow", "RadioButton2", "txtYanZhengMa", b.TextOf("lblYanZhengMa"), "Button1", "提交留言"));
        Assert.Contains("Message.aspx?Page=1", b.Url.ToString());
        Assert.DoesNotContain(hidden, b.Html);
        // The total label counts only shown messages, and the query must agree with it.
        Assert.Equal(Q("select count(*) from Message_Info where Message_IsShow=1"), b.TextOf("lblMessageTotle"));
        Assert.Equal("0", Q($"select Message_IsShow from Message_Info where Message_Body='{hidden}'"));

        // Button2 clears the form, so the three boxes must come back empty whatever was posted.
        await b.PostBack(F("txtAuthor", "guest", "content1", "some text here", "txtYanZhengMa", "1", "Button2", "清除"));
        Assert.Equal("", Value(b.Html, "txtAuthor"));
        Assert.Equal("", Value(b.Html, "content1"));
        Assert.Equal("", Value(b.Html, "txtYanZhengMa"));
    }

    [Fact]
    public async Task Diary_groups_lead_to_a_groups_paged_notes_and_to_one_note_with_reads_and_votes()
    {
        string group = New("G");
        // The new group's id is used in the group links and as the foreign key of its notes.
        long g = Insert($"insert into Note_Group_Info(Note_Group_Name,Note_Group_ReadMe,Note_Group_Orders) values ('{group}','about {group}',1)");
        long id = 0;
        for (int i = 0; i <= 10; i++)
            id = Insert($"insert into Note_Info(Note_Title,Note_Body,Note_Group_ID,Note_Date,Note_Time) values ('{group}-{i:00} <{i}>','body {i}',{g},'2001-01-01 00:00:{i:00}',{(i == 10 ? 90000 : 0)})");
        var b = site.NewBrowser();
        await b.Get("Note.aspx");
        Assert.Contains($"<a href='GroupNote.aspx?NoteGroupID={g}'>{group}</a>", b.Html);
        Assert.Contains($"<a href='OneNote.aspx?NoteID={id}'>{group}-10 &lt;10&gt;</a>", b.Html);
        Assert.Contains($"{group}-10", b.TextOf("NoteHotControl1_lblHot"));

        await b.Get($"GroupNote.aspx?NoteGroupID={g}");
        // Eleven notes make two pages. Page one holding -01 but not -00 shows that it lists the
        // ten newest notes.
        Assert.Equal("1/2", b.TextOf("Notes_lblCurrentPage"));
        Assert.Contains($"{group}-01 <1>", b.TextOf("Notes_lblNotes"));
        Assert.DoesNotContain($"{group}-00", b.TextOf("Notes_lblNotes"));
        await b.PostBack(Click("Notes$btnNext"));
        Assert.Equal("2/2", b.TextOf("Notes_lblCurrentPage"));
        Assert.Contains($"{group}-00", b.TextOf("Notes_lblNotes"));
        await b.PostBack(F("Notes$txtPageCount", "abc", "Notes$btnGoToPage", "GO"));
        Assert.Equal("2/2", b.TextOf("Notes_lblCurrentPage"));
        await b.Get($"GroupNote.aspx?NoteGroupID={g}&Page=x");
        Assert.Equal("1/2", b.TextOf("Notes_lblCurrentPage"));
        // A group id that is not a number must still give a normal page.
        await b.Get("GroupNote.aspx?NoteGroupID=x");
        Assert.Equal(HttpStatusCode.OK, b.Status);
        long empty = Insert($"insert into Note_Group_Info(Note_Group_Name,Note_Group_ReadMe,Note_Group_Orders) values ('{New("G")}','',1)");
        await b.Get($"GroupNote.aspx?NoteGroupID={empty}");
        Assert.Equal("1/1", b.TextOf("Notes_lblCurrentPage"));
        Assert.DoesNotContain("Page=2", b.Html);

        // Opening a note raises its Note_Time by one, here from 90000 to 90001.
        await b.Get($"OneNote.aspx?NoteID={id}");
        Assert.Equal($"{group}-10 <10>", b.TextOf("lblTitle"));
        Assert.Equal("body 10", b.TextOf("lblBody"));
        Assert.Equal("90001", Q($"select Note_Time from Note_Info where Note_ID={id}"));
        // After one vote, the count label shows (1) and the other vote button is rendered
        // disabled.
        await b.PostBack(F("Button1", "扔鸡蛋"));
        Assert.Equal("(1)", b.TextOf("lblEgg"));
        Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*id=\"Button2\"[^>]*>").Value);
        // The page is loaded again so the flower button can be posted as enabled.
        await b.Get($"OneNote.aspx?NoteID={id}");
        await b.PostBack(F("Button2", "送鲜花"));
        Assert.Equal("(1)", b.TextOf("lblFlower"));
        Assert.Equal("1|1", Q($"select Note_Egg||'|'||Note_Flower from Note_Info where Note_ID={id}"));
    }

    [Fact]
    public async Task Software_list_pages_and_one_software_takes_votes_and_counts_its_download()
    {
        string name = New("soft");
        long id = 0;
        // The loop counts down, so the last insert, and the id kept, is item 0. It has the
        // earliest date, which puts it on the last page, and the 80000 count puts it in the hot
        // list. Url1 points at a known page so the download's destination can be checked.
        for (int i = 10; i >= 0; i--)
            id = Insert($"insert into Soft_Info(Soft_Name,Soft_Url1,Soft_Url2,Soft_Image,Soft_Date,Soft_Time) values ('{name}-{i:00} <{i}>','JianLi.aspx?from={name}','','','1991-01-01 00:00:{i:00}',{(i == 0 ? 80000 : 0)})");
        var b = site.NewBrowser();
        await b.Get("Soft.aspx");
        Assert.DoesNotContain($"{name}-00", b.TextOf("lblSoft"));
        Assert.Contains("<a href='Soft.aspx?Page=", b.Html);
        Assert.Contains($"{name}-00", b.TextOf("SoftHotControl1_lblHot"));
        await b.PostBack(Click("btnLast"));
        Assert.Contains($"<a href='OneSoft.aspx?softID={id}'>{name}-00 &lt;0&gt;</a>", b.Html);
        string last = b.TextOf("lblCurrentPage");
        await b.PostBack(F("txtPageCount", "abc", "btnGoToPage", "GO"));
        Assert.Equal(last, b.TextOf("lblCurrentPage"));
        await b.Get("Soft.aspx?Page=x");
        Assert.StartsWith("1/", b.TextOf("lblCurrentPage"));

        // The query key here is SoftID, while the list links use softID.
        await b.Get($"OneSoft.aspx?SoftID={id}");
        Assert.Equal($"{name}-00 <0>", b.TextOf("lblSoftName"));
        // With an empty Soft_Image, the placeholder image is shown.
        Assert.Contains("src=\"images/nophoto.jpg\"", b.Html);
        // With an empty Soft_Url2, the second download link is not rendered.
        Assert.DoesNotContain("LinkButton2", b.Html);
        await b.PostBack(F("Button2", "送鲜花"));
        Assert.Equal("(1)", b.TextOf("lblFlower"));
        // Posting with __EVENTTARGET set to LinkButton1 is the LinkButton's click. The redirect to
        // Url1 is followed, so Url ends on the JianLi.aspx address.
        await b.PostBack(F(), "LinkButton1");
        Assert.EndsWith($"JianLi.aspx?from={name}", b.Url.ToString());
        // One download and one flower: Soft_Time 80000 became 80001, eggs stay 0, flowers are 1.
        Assert.Equal("80001|0|1", Q($"select Soft_Time||'|'||Soft_Egg||'|'||Soft_Flower from Soft_Info where Soft_ID={id}"));
        await b.Get("images/nophoto.jpg");
        Assert.Equal(HttpStatusCode.OK, b.Status);
    }

    [Fact]
    public async Task Search_finds_notes_and_software_from_the_home_page_box_and_says_when_nothing_is_found()
    {
        // The key mixes characters with special meaning in a query string and in HTML (+, &, #)
        // with a non-ASCII one. It must come back unchanged in the box and in the results.
        string key = New("key") + "+&#中";
        Insert($"insert into Note_Info(Note_Title,Note_Body,Note_Group_ID) values ('note {key} <n>','b',0)");
        Insert($"insert into Soft_Info(Soft_Name) values ('soft {key} <s>')");
        var b = site.NewBrowser();
        await b.Get("index.aspx");
        // The home page's search box sits inside a user control, so its field and button names
        // carry the SearchControl1$ prefix.
        await b.PostBack(Click("SearchControl1$ImageButton1", "SearchControl1$TextBox1", key));
        Assert.Contains("/Search.aspx?key=", b.Url.ToString());
        Assert.Equal(key, Value(b.Html, "TextBox1"));
        Assert.Contains($"note {key} <n>", b.TextOf("lblSearchResult"));
        Assert.Contains($"soft {key} <s>", b.TextOf("lblSearchResult"));
        Assert.Contains("<a href='OneSoft.aspx?softID=", b.Html);
        // The search page has its own box and button, without the prefix.
        await b.PostBack(Click("ImageButton1", "TextBox1", New("none")));
        Assert.Equal("没有找到满足条件的结果!", b.TextOf("lblSearchResult"));
    }

    [Fact]
    public async Task User_page_shows_its_title_and_body_to_each_of_many_visitors_at_once()
    {
        string title = New("page"), other = New("page");
        long id = Insert($"insert into UserPage_Info(UserPage_Title,UserPage_Body) values ('{title}','<b>hello {title}</b>')");
        long otherId = Insert($"insert into UserPage_Info(UserPage_Title,UserPage_Body) values ('{other}','<b>hello {other}</b>')");
        var b = site.NewBrowser();
        await b.Get($"UserPage.aspx?id={id}");
        Assert.Contains($"[{title}]</title>", b.Html);
        Assert.Contains($"<b>hello {title}</b>", b.Html);

        // Forty separate browsers alternate between the two pages. The Select only builds the
        // tasks, and Task.WhenAll starts them all before awaiting any.
        var visits = Enumerable.Range(0, 40).Select(async i =>
        {
            var (pageId, pageTitle) = i % 2 == 0 ? (id, title) : (otherId, other);
            string html = await site.NewBrowser().Get($"UserPage.aspx?id={pageId}");
            return (pageTitle, html);
        });
        // Each answer must pair its own title with its own body, never the other page's.
        foreach (var (pageTitle, html) in await Task.WhenAll(visits))
            Assert.Matches($@"\[{pageTitle}\]</title>(?s:.*)<b>hello {pageTitle}</b>", html);
    }

    [Fact]
    public async Task Link_exchange_applies_modifies_and_the_home_page_shows_friend_links()
    {
        string name = New("site"), old = New("old's "), text = New("text"), logo = New("logo");
        // Button1 opens the new-link panel and Button2 submits it.
        var b = await LinkForm("Button1", "Button2", F("txtName", name, "txtReadMe", "r", "txtUrl", "http://a.example/", "txtLogo", "",
            "txtPwd", "secret1", "txtPwd2", "secret1", "txtEmail", "a@b.example", "txtQQ", "12345"));
        Assert.Contains("提交数据成功", b.TextOf("lblResult"));
        // The password is stored as the upper-case MD5 hex of what was typed.
        Assert.Equal($"http://a.example/|{Md5("secret1")}|12345", Q($"select NewLink_Url||'|'||NewLink_Password||'|'||NewLink_QQ from NewLink_Info where NewLink_Text='{name}'"));

        // The apostrophe in the old site's name is doubled so the SQL literal stays valid.
        Insert($"insert into Link_Info(Link_Text,Link_Url,Link_Password,Link_Email,Link_IsLogo) values ('{old.Replace("'", "''")}','http://old.example/','{Md5("oldpass")}','o@b.example',0)");
        b = await LinkForm("Button5", "Button4", F("txtModityName", old, "txtModityPwd", "oldpass", "txtModityUrl", "http://new.example/"));
        Assert.Contains("数据修改成功", b.TextOf("lblResult"));
        // The new row keeps the old password hash and email, takes the new URL, and has the
        // apostrophe in its name stored as ‘. The query therefore looks the name up in that form.
        Assert.Equal($"http://new.example/|{Md5("oldpass")}|o@b.example", Q($"select NewLink_Url||'|'||NewLink_Password||'|'||NewLink_Email from NewLink_Info where NewLink_Text='{old.Replace("'", "‘")}'"));

        // Fields that the page's validators refuse are not stored
        string invalid = New("invalid");
        // An email the validators refuse must keep this application out of the table.
        await LinkForm("Button1", "Button2", F("txtName", invalid, "txtReadMe", "r", "txtUrl", "http://a.example/", "txtLogo", "",
            "txtPwd", "secret1", "txtPwd2", "secret1", "txtEmail", "not-an-email", "txtQQ", ""));
        // Two different new passwords must stop this change from being stored.
        await LinkForm("Button5", "Button4", F("txtModityName", old, "txtModityPwd", "oldpass", "txtModityPwd1", "newpass1", "txtModityPwd2", "other12"));
        // No row for the refused name, and still exactly one row for the modified site.
        Assert.Equal("0|1", Q($"select (select count(*) from NewLink_Info where NewLink_Text='{invalid}')||'|'||count(*) from NewLink_Info where NewLink_Text='{old.Replace("'", "‘")}'"));

        // One plain text link and one logo link, marked by Link_IsLogo=1 and given an image path.
        Insert($"insert into Link_Info(Link_Text,Link_Url,Link_ReadMe,Link_Logo,Link_IsLogo) values ('{text}','http://t.example/','t','',0),('{logo}','http://l.example/','l','images/{logo}.gif',1)");
        var home = site.NewBrowser();
        await home.Get("index.aspx");
        Assert.Contains($"<a href='http://t.example/' target='_blank' title='t'>{text}</a>", home.Html);
        // The logo must appear inside the logo-links span, not just anywhere on the page.
        Assert.Contains($"src='images/{logo}.gif'", Regex.Match(home.Html, "<span id=\"LinkControl1_lblLogoLink\">.*?</span>").Value);

        // A database that refuses the row: the page says the application failed
        string refused = New("refused");
        // A SQLite trigger aborts the insert only for this one name, so other inserts still
        // succeed. Its random name keeps it apart from other triggers.
        Insert($"create trigger {refused} before insert on NewLink_Info when NEW.NewLink_Text='{refused}' begin select raise(abort,'refused'); end");
        b = await LinkForm("Button1", "Button2", F("txtName", refused, "txtReadMe", "r", "txtUrl", "http://r.example/", "txtLogo", "",
            "txtPwd", "secret1", "txtPwd2", "secret1", "txtEmail", "r@b.example", "txtQQ", ""));
        Assert.Contains("写入数据库出错", b.TextOf("lblResult"));
    }

    /// HaveLink.aspx: opens a panel with its button, then posts the fields with the panel's submit button.
    async Task<Browser> LinkForm(string open, string submit, Dictionary<string, string> fields)
    {
        // Each call uses a fresh browser and so a fresh session.
        var b = site.NewBrowser();
        await b.Get("HaveLink.aspx");
        // Any value posted under a button's name counts as clicking it, so "x" serves for every
        // button.
        await b.PostBack(F(open, "x"));
        // The submit button is added to the caller's dictionary, which is changed in place.
        fields[submit] = "x";
        await b.PostBack(fields);
        return b;
    }

    [Fact]
    public async Task Error_page_shows_the_error_and_its_button_goes_back()
    {
        var b = site.NewBrowser();
        // Browser sends the current page as its Referer, so the error page is opened from
        // Soft.aspx. Its button must lead back there.
        await b.Get("Soft.aspx");
        await b.Get("ErrorInfo.aspx?ErrorUrl=%2FBroken.aspx&ErrorMsg=" + Uri.EscapeDataString("出错了: <空>"));
        Assert.Equal("/Broken.aspx", b.TextOf("lblErrorUrl"));
        Assert.Equal("出错了: <空>", b.TextOf("lblErrorMsg"));
        await b.PostBack(F("Button1", "返回"));
        Assert.EndsWith("/Soft.aspx", b.Url.AbsolutePath);
    }

    [Fact]
    public async Task A_new_session_raises_the_visit_and_online_counts_shown_with_the_visitors_browser_system_and_address()
    {
        // Each Browser has its own cookie container, so each starts its own session.
        var first = site.NewBrowser();
        await first.Get("index.aspx");
        long total = long.Parse(first.TextOf("WebInfoControl1_lblTotal")), online = long.Parse(first.TextOf("WebInfoControl1_lblOneLine"));
        // A second visit in the same session must not raise the total.
        await first.Get("index.aspx");
        Assert.Equal(total.ToString(), first.TextOf("WebInfoControl1_lblTotal"));
        var second = site.NewBrowser();
        await second.Get("index.aspx");
        // A new session raises both the total and the online count by one.
        Assert.Equal((total + 1).ToString(), second.TextOf("WebInfoControl1_lblTotal"));
        Assert.Equal((online + 1).ToString(), second.TextOf("WebInfoControl1_lblOneLine"));
        Assert.Equal((total + 1).ToString(), Q("select Public_Body from Public_Info where Public_Name='总访问量'"));
        // The peak is a stored maximum, so it can only be at least the new online count.
        Assert.True(long.Parse(second.TextOf("WebInfoControl1_lblHightOnline")) >= online + 1);
        // Browser sends a fixed X11 Linux user-agent, and both labels must show the platform part
        // of it.
        Assert.Equal("Linux x86_64", second.TextOf("WebInfoControl1_lblYourIE"));
        Assert.Equal("Linux x86_64", second.TextOf("WebInfoControl1_lblYourOS"));
        Assert.Equal("127.0.0.1", second.TextOf("WebInfoControl1_lblYourIP"));
    }

    [Fact]
    public async Task Text_box_control_grows_and_shrinks_its_box()
    {
        // The grow and shrink buttons move the height by 30 px: 120 becomes 150, then 120, then 90
        // after two shrinks.
        var b = site.NewBrowser();
        await b.Get("Message.aspx");
        string Height() => Regex.Match(b.Html, "id=\"TextBoxControl1_TextBox1\" style=\"height:(\\d+)px").Groups[1].Value;
        Assert.Equal("120", Height());
        await b.PostBack(Click("TextBoxControl1$ImageButton1"));
        Assert.Equal("150", Height());
        await b.PostBack(Click("TextBoxControl1$ImageButton2"));
        await b.PostBack(Click("TextBoxControl1$ImageButton2"));
        Assert.Equal("90", Height());
    }

    [Theory]
    [InlineData("wrong", "guest", "long enough text", "验证码出错!")]
    [InlineData("", "", "long enough text", "请留下您的姓名!")]
    [InlineData("", "guest", "123456789", "留言不能小于10个字符!")]
    public async Task Guestbook_refuses_a_wrong_captcha_an_empty_name_and_a_short_text(string captcha, string author, string text, string alert)
    {
        // The count taken before must be the same afterwards, so a refused post stores nothing.
        var before = Q("select count(*) from Message_Info");
        var b = site.NewBrowser();
        await b.Get("Message.aspx");
        // An empty captcha argument means "use the real one" and a non-empty one is posted as
        // given. A wrong captcha is therefore tested only in the first case, and 123456789 is one
        // character below the 10 the alert names.
        await b.PostBack(F("txtAuthor", author, "content1", text, "txtYanZhengMa", captcha == "" ? b.TextOf("lblYanZhengMa") : captcha, "Button1", "提交留言"));
        Assert.Contains($"alert('{alert}')", b.Html);
        Assert.Equal(before, Q("select count(*) from Message_Info"));
    }

    [Theory]
    [InlineData("Button1", "Button2", "txtName=", "站名不能为空!")]
    [InlineData("Button1", "Button2", "txtReadMe=", "提示不能为空!")]
    [InlineData("Button1", "Button2", "txtUrl=", "网址不能为空!")]
    [InlineData("Button1", "Button2", "txtPwd=", "密码不能为空!")]
    [InlineData("Button1", "Button2", "txtPwd=12345;txtPwd2=12345", "密码不能小于6位!")]
    [InlineData("Button1", "Button2", "txtPwd2=other1", "两次密码不同!")]
    [InlineData("Button1", "Button2", "txtEmail=", "信箱不能为空!")]
    [InlineData("Button5", "Button4", "txtModityName=", "站名不能为空!")]
    [InlineData("Button5", "Button4", "txtModityPwd=", "原密码不能为空!")]
    [InlineData("Button5", "Button4", "txtModityName=nosuchsite", "站名不存在!")]
    [InlineData("Button5", "Button4", "txtModityPwd=wrongpass", "您输入的原始密码有误!")]
    public async Task Link_exchange_refuses_each_missing_or_wrong_field_with_its_alert(string open, string submit, string change, string alert)
    {
        // Inserted only if absent, because every case of the theory shares the database. The base
        // case for modify uses this site's right password.
        Insert($"insert into Link_Info(Link_Text,Link_Url,Link_Password) select 'known','http://k.example/','{Md5("rightpass")}' where not exists (select 1 from Link_Info where Link_Text='known')");
        // The base fields pass every check, so only the changed field can cause the alert.
        var fields = open == "Button1"
            ? F("txtName", "n", "txtReadMe", "r", "txtUrl", "http://a.example/", "txtPwd", "secret1", "txtPwd2", "secret1", "txtEmail", "a@b.example")
            : F("txtModityName", "known", "txtModityPwd", "rightpass");
        // Each change is "field=value" pairs separated by ";". For example,
        // "txtPwd=12345;txtPwd2=12345" sets both boxes to five characters, and "txtName=" empties
        // the name.
        foreach (var kv in change.Split(';').Select(s => s.Split('='))) fields[kv[0]] = kv[1];
        var before = Q("select count(*) from NewLink_Info");
        var b = await LinkForm(open, submit, fields);
        Assert.Contains($"alert('{alert}')", b.Html);
        Assert.Equal(before, Q("select count(*) from NewLink_Info"));
    }

    [Theory]
    [InlineData("UserPage.aspx", "alert('非法访问!')")]
    [InlineData("UserPage.aspx?id=", "alert('非法访问!')")]
    [InlineData("OneNote.aspx?NoteID=999999", "<span id=\"lblTitle\"></span>")]
    [InlineData("OneSoft.aspx?SoftID=999999", "<span id=\"lblTitle\"></span>")]
    [InlineData("Search.aspx", "<span id=\"lblSearchResult\"></span>")]
    public async Task Pages_without_a_usable_id_or_key_answer_without_an_error(string url, string expected)
    {
        // An id or key that is missing, empty or unknown must still give a 200 page: either an
        // alert, or an empty label in place of the content.
        var b = site.NewBrowser();
        await b.Get(url);
        Assert.Equal(HttpStatusCode.OK, b.Status);
        Assert.Contains(expected, b.Html);
    }
}
