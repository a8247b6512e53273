/*
 * Checks the admin sign-in gate and the admin listing, editing and category pages. Admin() signs
 * in a fresh Browser and asserts success, so a failed sign-in stops a test at once. Rows are
 * seeded straight into tables with site.Sql and then read through the pages. Expected page counts
 * are computed from live row counts, because other tests share the database. The password test
 * restores the admin password in finally, since every later sign-in relies on it.
 */
using System.IO;
using System.Linq;
using Xunit;

[Collection("site")]
public class AdminTests
{
    private readonly Site site;

    public AdminTests(Site site)
    {
        this.site = site;
    }

    private Browser Admin()
    {
        var admin = new Browser(site);
        Assert.Contains("登录成功", admin.SignInAdmin());
        return admin;
    }

    [Fact]
    public void SignInNeedsTheShownCodeAndTheRightPassword()
    {
        var visitor = new Browser(site);
        visitor.Get("admin/dl.aspx");
        // TextBox3 holds the shown code. A code of '0' is expected to be rejected even when the
        // name and password are right.
        Assert.Contains("验证码错误", visitor.Post("Button1", new() { ["TextBox1"] = "admin", ["TextBox2"] = "admin888", ["TextBox3"] = "0" }));
        // SignInAdmin takes the password to try. A wrong one must not sign in, and admin pages
        // then still answer with the timeout text.
        Assert.DoesNotContain("登录成功", visitor.SignInAdmin("wrong"));
        Assert.Contains("登录超时", visitor.Get("admin/adminmain.aspx"));
        // Signing in afterwards with the default password in the same browser makes adminmain
        // reachable.
        Assert.Contains("登录成功", visitor.SignInAdmin());
        Assert.DoesNotContain("登录超时", visitor.Get("admin/adminmain.aspx"));
    }

    [Fact]
    public void AdminPagesAnswerTimeoutWithoutSignIn()
    {
        var visitor = new Browser(site);
        // Each listed admin page answers with the timeout text to a browser that never signed in.
        foreach (var page in new[] { "adminmain", "tbxxtj", "yhgl", "yhxg", "tpgl", "jbgl", "wzsh", "lbtj", "mimaxg" })
            Assert.Contains("登录超时", visitor.Get("admin/" + page + ".aspx"));
    }

    [Fact]
    public void APostBackWithoutSignInChangesNothing()
    {
        new Browser(site).Register("yhxg2");
        string user = site.Sql("select id from userlog where username='yhxg2'");
        // The insert and last_insert_rowid run in one Sql call, so the new book id is returned.
        string book = site.Sql("insert into book(title,sh) values('回复前','no'); select last_insert_rowid();");
        File.WriteAllText(Path.Combine(site.Folder, "taobao", "tbtext", "47.txt"), "旧文");
        var admin = Admin();
        // Each pair names an admin page and the button whose post-back would change data.
        foreach (var (page, button) in new[] { ("yhxg.aspx?id=" + user, "Button2"), ("huifu.aspx?id=" + book, "Button1"), ("tbtbxx.aspx?id=47&lei=x", "Button1") })
        {
            admin.Get("admin/" + page);
            // This browser has no admin session but is given the admin's fetched page and address,
            // so it posts the same form without being signed in.
            var visitor = new Browser(site) { Page = admin.Page, Url = admin.Url };
            Assert.Contains("登录超时", visitor.Post(button, new() { ["TextBox1"] = "改了" }));
        }
        // The user row still exists, huifu is still empty and 47.txt keeps its text, so none of
        // the three posts had any effect.
        Assert.Equal(user, site.Sql("select id from userlog where id=" + user));
        Assert.Equal("", site.Sql("select huifu from book where id=" + book));
        Assert.Equal("旧文", File.ReadAllText(Path.Combine(site.Folder, "taobao", "tbtext", "47.txt")));
    }

    [Fact]
    public void TheMenuLeadsToTheAdminPagesAndSignsOut()
    {
        var admin = Admin();
        admin.Get("admin/tbxxtj.aspx");
        foreach (var page in new[] { "yhgl", "tsxxxg", "tpgl", "jbgl", "wzsh", "scbjdxx", "lbtj", "taobao", "hywzwjgl", "mimaxg", "ylfsong" })
            Assert.Contains("href=\"" + page + ".aspx\"", admin.Page);
        // left1$Button1 is the sign-out button. After it the browser ends on dl.aspx and admin
        // pages time out again.
        admin.Post("left1$Button1");
        Assert.EndsWith("/admin/dl.aspx", admin.Url.AbsolutePath);
        Assert.Contains("登录超时", admin.Get("admin/adminmain.aspx"));
    }

    [Fact]
    public void TheUserListShowsTwentyNewestFirstAPage()
    {
        // yhpg01 to yhpg21 are added in that order, so yhpg21 is the newest. In a newest-first
        // list of 20 per page, page 1 runs from yhpg21 down to yhpg02 and yhpg01 opens page 2.
        site.Sql("insert into userlog(username,email,vip,sd) values " + string.Join(",", Enumerable.Range(1, 21).Select(i => $"('yhpg{i:00}','yhpg{i:00}@example.com','no','no')")));
        var admin = Admin();
        admin.Get("admin/yhgl.aspx");
        // The page count is a ceiling division by 20: for example, 45 users give (45+19)/20 = 3
        // pages.
        int pages = (int.Parse(site.Sql("select count(*) from userlog")) + 19) / 20;
        Assert.Equal(pages.ToString(), admin.Text("Label1"));
        Assert.Contains("yhpg02", admin.Page);
        Assert.DoesNotContain("yhpg01", admin.Page);
        Assert.Contains("yhxg.aspx?id=" + site.Sql("select id from userlog where username='yhpg21'"), admin.Page);
        Assert.Contains("fbren.aspx?id=yhpg21", admin.Page);
        // Label2 holds the current page. LinkButton4 goes to the last page, LinkButton1 to the
        // first, LinkButton3 to the next and LinkButton2 to the previous.
        admin.Post("$LinkButton4");
        Assert.Equal(pages.ToString(), admin.Text("Label2"));
        admin.Post("$LinkButton1");
        Assert.Equal("1", admin.Text("Label2"));
        admin.Post("$LinkButton3");
        Assert.Equal("2", admin.Text("Label2"));
        Assert.Contains("yhpg01", admin.Page);
        Assert.DoesNotContain("yhpg02", admin.Page);
        admin.Post("$LinkButton2");
        Assert.Contains("yhpg02", admin.Page);
    }

    [Fact]
    public void AUserIsEditedFlaggedVipAndDeleted()
    {
        new Browser(site).Register("yhxg1");
        string id = site.Sql("select id from userlog where username='yhxg1'");
        var admin = Admin();
        admin.Get("admin/yhxg.aspx?id=" + id);
        Assert.Contains("value=\"yhxg1@example.com\"", admin.Page);
        // CheckBox1 sets vip to yes. Fields that are not posted keep their values, as the
        // unchanged username and userpwd show.
        Assert.Contains("更新成功", admin.Post("Button1", new() { ["TextBox5"] = "new1@example.com", ["TextBox4"] = "备注一", ["CheckBox1"] = "on" }));
        Assert.Equal("yhxg1|pw1|new1@example.com|备注一|yes|no", site.Sql("select username,userpwd,email,beizhu,vip,sd from userlog where id=" + id));
        // Button2 on the same page deletes the user.
        Assert.Contains("删除成功", admin.Post("Button2"));
        Assert.Equal("", site.Sql("select id from userlog where id=" + id));
    }

    [Fact]
    public void OneUsersListingsAreListed()
    {
        // The page selects listings by biaoshi, matched against the id in the query string.
        site.Sql("insert into jyxxb(title,biaoshi,img,sh) values ('甲的信息','fbren1','ggad','yes'), ('乙的信息','fbren2','ggad','yes')");
        var admin = Admin();
        admin.Get("admin/fbren.aspx?id=fbren1");
        Assert.Contains("甲的信息", admin.Page);
        Assert.DoesNotContain("乙的信息", admin.Page);
    }

    [Fact]
    public void ThePictureListShowsOnlyListingsWithPicturesNewestFirst()
    {
        site.Sql("insert into jyxxb(title,biaoshi,img,sh) values ('有图一','tp','tp1.jpg','yes'), ('无图信息','tp','ggad','yes'), ('有图二','tp','tp2.jpg','yes')");
        var page = Admin().Get("admin/tpgl.aspx");
        // Quotes are normalised so the check holds whichever quote character the attribute is
        // written with.
        Assert.Contains("src='../up/tp1.jpg'", page.Replace('"', '\''));
        // ggad marks a listing without a picture, so that row is left out.
        Assert.DoesNotContain("无图信息", page);
        // The later insert, which has the higher id, is expected to come first.
        Assert.True(page.IndexOf("有图二") < page.IndexOf("有图一"));
    }

    [Fact]
    public void TheReportListShowsFifteenNewestFirstAPage()
    {
        site.Sql("insert into jb(title,biaoshi,name,neirong) values " + string.Join(",", Enumerable.Range(1, 16).Select(i => $"('被举报{i:00}','1','jbren','举报内容{i:00}')")));
        var admin = Admin();
        admin.Get("admin/jbgl.aspx");
        // The page count is a ceiling division by 15: for example, 16 reports give (16+14)/15 = 2
        // pages.
        Assert.Equal(((int.Parse(site.Sql("select count(*) from jb")) + 14) / 15).ToString(), admin.Text("Label1"));
        // Page 1 holds the 15 newest reports, 16 down to 02, so report 01 falls to page 2.
        Assert.Contains("举报内容16", admin.Page);
        Assert.Contains("被举报02", admin.Page);
        Assert.DoesNotContain("举报内容01", admin.Page);
        admin.Post("$LinkButton3");
        Assert.Contains("举报内容01", admin.Page);
        Assert.DoesNotContain("举报内容02", admin.Page);
    }

    [Fact]
    public void TheSiteReviewListSwitchesBetweenApprovedAndWaiting()
    {
        site.Sql("insert into tjwz(title,strurl,sh,biaoshi) values ('已审的站','http://a.example/','yes','u'), ('待审<站>','http://b.example/','no','u')");
        var admin = Admin();
        admin.Get("admin/wzsh.aspx");
        // Titles are shown HTML-escaped.
        Assert.Contains("待审&lt;站&gt;", admin.Page);
        Assert.DoesNotContain("已审的站", admin.Page);
        // Both radio buttons share the group sh. Posting RadioButton1 lists approved sites and
        // RadioButton2 lists waiting ones.
        admin.Post("$RadioButton1", new() { ["sh"] = "RadioButton1" });
        Assert.Contains("已审的站", admin.Page);
        Assert.DoesNotContain("待审", admin.Page);
        admin.Post("$RadioButton2", new() { ["sh"] = "RadioButton2" });
        Assert.Contains("待审&lt;站&gt;", admin.Page);
        Assert.DoesNotContain("已审的站", admin.Page);
    }

    [Fact]
    public void ChangingThePasswordNeedsTheOldOne()
    {
        var admin = Admin();
        try
        {
            admin.Get("admin/mimaxg.aspx");
            // A wrong old password leaves the stored password unchanged.
            Assert.Contains("更新失败", admin.Post("Button1", new() { ["TextBox1"] = "wrong", ["TextBox2"] = "new999", ["TextBox3"] = "new999" }));
            Assert.Equal("admin888", site.Sql("select password from logadmin where name='admin'"));
            Assert.Contains("更新成功", admin.Post("Button1", new() { ["TextBox1"] = "admin888", ["TextBox2"] = "new999", ["TextBox3"] = "new999" }));
            Assert.Contains("登录成功", new Browser(site).SignInAdmin("new999"));
            Assert.DoesNotContain("登录成功", new Browser(site).SignInAdmin("admin888"));
        }
        finally
        {
            // This runs even when an assertion fails, because every other test signs in with the
            // default password.
            site.Sql("update logadmin set password='admin888' where name='admin'");
        }
    }

    [Fact]
    public void BigAndSmallCategoriesAreAdded()
    {
        var admin = Admin();
        admin.Get("admin/lbtj.aspx");
        admin.Post("Button1", new() { ["TextBox1"] = "大类甲" });
        // The new big category's id is read back and must be a plain number.
        string id = site.Sql("select id from dlei where dalei='大类甲'");
        Assert.Matches("^[0-9]+$", id);
        // The small category is tied to the big one by storing the big category's id in
        // xlei.biaoshi.
        admin.Post("Button2", new() { ["TextBox2"] = "小类乙", ["DropDownList1"] = id });
        Assert.Equal(id, site.Sql("select biaoshi from xlei where xiaolei='小类乙'"));
        Assert.Contains("<td>小类乙</td><td>大类甲</td>", admin.Page);
        var visitor = new Browser(site);
        visitor.Get("ksfb.aspx");
        // On the public publishing page, picking the new big category refills DropDownList3 with
        // only its own small categories.
        visitor.Post("$DropDownList2", new() { ["DropDownList2"] = id });
        Assert.Contains(">小类乙</option>", visitor.Page);
        Assert.DoesNotContain(">出租</option>", visitor.Page);
    }
}
