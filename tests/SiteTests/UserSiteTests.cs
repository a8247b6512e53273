/*
 * Tests the pages where a signed-in member submits, lists, edits and deletes sites stored in tjwz,
 * as well as the personal message list in ckly.aspx and the sign-out button on each of these
 * pages. Send fills the submission form on tjwzxx.aspx, and Id finds a row by its title. Every
 * test registers its own user and uses its own titles, so rows left by other tests in the shared
 * database do not interfere.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class UserSiteTests
{
    private readonly Site site;

    public UserSiteTests(Site site)
    {
        this.site = site;
    }

    /// <summary>
    /// tick: false leaves CheckBox1 out, as if it were unticked. code replaces the check code that
    /// is otherwise copied from Label2.
    /// </summary>
    private static string Send(Browser user, string title, bool tick = true, string code = null)
    {
        user.Get("user/tjwzxx.aspx");
        var fields = new System.Collections.Generic.Dictionary<string, string> { ["TextBox2"] = title, ["TextBox3"] = "http://www.example.com/a", ["DropDownList1"] = "购物", ["DropDownList2"] = "上海", ["TextBox1"] = title + "简介", ["TextBox4"] = code ?? user.Text("Label2") };
        if (tick) fields["CheckBox1"] = "on";
        return user.Post("Button1", fields);
    }

    private string Id(string title)
    {
        // Returns "" when no row has that title, and tests use "" to mean the site does not exist.
        return site.Sql("select id from tjwz where title='" + title + "'");
    }

    [Fact]
    public void ASentSiteIsStoredUnapprovedForTheUser()
    {
        var user = new Browser(site);
        user.Register("wzsend");
        Assert.Contains("发布成功", Send(user, "送站一"));
        Assert.Equal("http://www.example.com/a|购物|上海|送站一简介|no|wzsend", site.Sql("select strurl,leib,dizhi,jianjie,sh,biaoshi from tjwz where title='送站一'"));
    }

    [Fact]
    public void ASiteWithoutTheTermsTickedOrWithAWrongCodeIsRefused()
    {
        var user = new Browser(site);
        user.Register("wzrefuse");
        Assert.Contains("请阅读条款", Send(user, "送站二", tick: false));
        Assert.Contains("验证码错误", Send(user, "送站二", code: "1"));
        // After both refusals, no row with that title exists.
        Assert.Equal("", Id("送站二"));
    }

    [Fact]
    public void TheManagePageListsTheUsersOwnSitesWithEditAndDeleteLinks()
    {
        var other = new Browser(site);
        other.Register("wzother");
        Send(other, "他人的站");
        var user = new Browser(site);
        user.Register("wzlist");
        Send(user, "自己的站");
        var page = user.Get("user/wztjgl.aspx");
        Assert.Equal("wzlist", user.Text("Label1"));
        Assert.Contains("自己的站", page);
        // The closing quote makes sure the id is not just the start of a longer one, so id=1
        // cannot match id=12.
        Assert.Contains("wzxg.aspx?typ=edit&id=" + Id("自己的站") + "\"", page);
        Assert.Contains("wzxg.aspx?typ=del&id=" + Id("自己的站") + "\"", page);
        Assert.DoesNotContain("他人的站", page);
    }

    [Fact]
    public void EditingASiteSavesItBackAsUnapprovedOnlyWithTermsAndCode()
    {
        var user = new Browser(site);
        user.Register("wzedit");
        Send(user, "改前的站");
        string id = Id("改前的站");
        // The site is approved directly so the test can show that editing sets sh back to 'no'.
        site.Sql("update tjwz set sh='yes' where id=" + id);
        user.Get("user/wzxg.aspx?typ=edit&id=" + id);
        Assert.Contains("value=\"改前的站\"", user.Page);
        Assert.Contains("<option selected=\"selected\" value=\"购物\">", user.Page);
        var edit = new System.Collections.Generic.Dictionary<string, string> { ["TextBox2"] = "改后的站", ["TextBox3"] = "http://www.example.org/", ["DropDownList1"] = "新闻", ["DropDownList2"] = "北京", ["TextBox1"] = "新简介", ["TextBox4"] = "1" };
        // With CheckBox1 unticked and the wrong code "1", the terms message appears, so the terms
        // are checked before the code.
        Assert.Contains("请阅读协议", user.Post("Button1", edit));
        edit["CheckBox1"] = "on";
        Assert.Contains("验证码错误", user.Post("Button1", edit));
        Assert.Equal("改前的站|yes", site.Sql("select title,sh from tjwz where id=" + id));
        edit["TextBox4"] = user.Text("Label2");
        Assert.Contains("更新成功", user.Post("Button1", edit));
        Assert.Equal("改后的站|http://www.example.org/|新闻|北京|新简介|no", site.Sql("select title,strurl,leib,dizhi,jianjie,sh from tjwz where id=" + id));
    }

    [Fact]
    public void DeletingASiteRemovesTheRowAndASecondTimeFails()
    {
        var user = new Browser(site);
        user.Register("wzdel");
        Send(user, "要删的站");
        string id = Id("要删的站");
        Assert.Contains("删除成功", user.Get("user/wzxg.aspx?typ=del&id=" + id));
        Assert.Equal("", Id("要删的站"));
        // The row is gone, so the second delete reports failure.
        Assert.Contains("删除失败", user.Get("user/wzxg.aspx?typ=del&id=" + id));
    }

    [Fact]
    public void AnotherUsersSiteIsNeitherDeletedNorEdited()
    {
        var owner = new Browser(site);
        owner.Register("wzowner");
        Send(owner, "别人的站");
        string id = Id("别人的站");
        var user = new Browser(site);
        user.Register("wzstranger");
        Assert.Contains("删除失败", user.Get("user/wzxg.aspx?typ=del&id=" + id));
        user.Get("user/wzxg.aspx?typ=edit&id=" + id);
        user.Post("Button1", new() { ["TextBox2"] = "改了的站", ["TextBox3"] = "http://www.example.org/", ["TextBox1"] = "x", ["CheckBox1"] = "on", ["TextBox4"] = user.Text("Label2") });
        // A user who does not own the site gets no change: both its title and its owner are
        // unchanged.
        Assert.Equal("别人的站|wzowner", site.Sql("select title,biaoshi from tjwz where id=" + id));
    }

    [Fact]
    public void TheMessagesPageShowsTheUsersApprovedMessagesFifteenAPage()
    {
        var user = new Browser(site);
        user.Register("lyuser");
        // Inserts 17 approved personal messages for lyuser, plus three that must never be listed:
        // one unapproved, one for another user and one whose biaoshi2 is 'user'.
        site.Sql("insert into book(title,neirong,sh,biaoshi,biaoshi2) values " + string.Join(",", Enumerable.Range(1, 17).Select(i => "('给我" + i + "号','内容','yes','lyuser','geren')"))
            + ",('未审的','x','no','lyuser','geren'),('给别人','x','yes','lyother','geren'),('非个人','x','yes','lyuser','user')");
        var page = user.Get("user/ckly.aspx");
        Assert.Equal("lyuser", user.Text("Label4"));
        // Label1 shows the page count: 17 messages at 15 a page makes 2 pages.
        Assert.Equal("2", user.Text("Label1"));
        Assert.Equal(15, Regex.Matches(page, "给我\\d+号").Count);
        Assert.Contains("给我17号", page);
        // Newest messages come first, so page one holds numbers 17 down to 3 and number 2 is not
        // on it.
        Assert.DoesNotContain("给我2号", page);
        page = user.Post("$LinkButton3");
        Assert.Equal("2", user.Text("Label2"));
        // LinkButton3 moves to page 2, as Label2 shows, and that page holds numbers 2 and 1 in
        // that order.
        Assert.Equal(new[] { "给我2号", "给我1号" }, Regex.Matches(page, "给我\\d+号").Select(m => m.Value));
        Assert.DoesNotContain("未审的", page);
        Assert.DoesNotContain("给别人", page);
        Assert.DoesNotContain("非个人", page);
        page = user.Post("$LinkButton1");
        Assert.Contains("给我17号", page);
    }

    [Fact]
    public void EachPageSignsTheUserOut()
    {
        int n = 0;
        // Each page is paired with its sign-out button. The edit page for id=0 still offers one.
        foreach (var (page, button) in new[] { ("tjwzxx.aspx", "Button2"), ("wztjgl.aspx", "Button1"), ("wzxg.aspx?typ=edit&id=0", "Button2"), ("ckly.aspx", "Button2") })
        {
            var user = new Browser(site);
            // n gives each pass a fresh user name.
            user.Register("wzout" + n++);
            user.Get("user/" + page);
            Assert.Contains("退出成功", user.Post(button));
            Assert.Contains("登录超时", user.Get("user/" + page));
        }
    }
}
