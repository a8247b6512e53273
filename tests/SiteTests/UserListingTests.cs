/*
 * Tests the member pages under user/: registration, signing out, saving the profile, changing the
 * password, and publishing and editing listings in jyxxb. They also test that a postback is
 * rejected once the session is gone. Each test registers its own uniquely named user through User.
 * Listing puts an approved listing straight into the database, with a dummy picture file in up/,
 * so tests sharing the site stay independent. Outcomes are checked in the returned page text, in
 * "|"-joined sqlite3 rows, and by whether picture files under up/ still exist.
 */
using System.IO;
using System.Net;
using Xunit;

[Collection("site")]
public class UserListingTests
{
    private readonly Site site;

    public UserListingTests(Site site)
    {
        this.site = site;
    }

    /// <summary>
    /// Fails the test unless registration shows its success text. With vip set, userlog.vip is
    /// switched to 'yes' directly in the database after registering.
    /// </summary>
    private Browser User(string name, bool vip = false)
    {
        var user = new Browser(site);
        Assert.Contains("注册成功", user.Register(name));
        if (vip) site.Sql("update userlog set vip='yes' where username='" + name + "'");
        return user;
    }

    // A listing of this user in 房产/出租, approved, with a picture file in up/.
    private string Listing(string user, string title, string img)
    {
        // The freshly copied site may have no up/ folder yet.
        Directory.CreateDirectory(Path.Combine(site.Folder, "up"));
        File.WriteAllText(Path.Combine(site.Folder, "up", img), "x");
        // biaoshi holds the owner's name, sh 'yes' marks the listing approved and tj 'no' marks it
        // not recommended. last_insert_rowid must run in the same sqlite3 call, because each Sql
        // call opens its own connection.
        return site.Sql("insert into jyxxb(title,dlei,xlei,tj,img,neirong,biaoshi,sh) values('" + title + "','房产','出租','no','" + img + "','<p>旧</p>','" + user + "','yes'); select last_insert_rowid();");
    }

    private bool Picture(string img) => File.Exists(Path.Combine(site.Folder, "up", img));

    [Fact]
    public void RegistrationStoresTheUserAndRefusesATakenNameOrAWrongCode()
    {
        var user = User("ul注册");
        // A new user starts with vip and sd both 'no', and the password is stored exactly as
        // typed.
        Assert.Equal("pw1|ul注册@example.com|no|no", site.Sql("select userpwd,email,vip,sd from userlog where username='ul注册'"));
        user.Get("user/userindex.aspx");
        Assert.Equal("ul注册", user.Text("Label1"));

        var other = new Browser(site);
        Assert.Contains("用户名已存在", other.Register("ul注册"));
        // The count stays at 1, which shows the duplicate name was not inserted.
        Assert.Equal("1", site.Sql("select count(*) from userlog where username='ul注册'"));

        other.Get("user/zhuce.aspx");
        // TextBox5 normally echoes Label1, so "1" serves as a wrong code here.
        var answer = other.Post("Button1", new() { ["TextBox1"] = "ul错码", ["TextBox2"] = "a", ["TextBox3"] = "a", ["TextBox4"] = "a@b.com", ["TextBox5"] = "1" });
        Assert.Contains("注册失败", answer);
        Assert.Equal("0", site.Sql("select count(*) from userlog where username='ul错码'"));
    }

    [Fact]
    public void TheHomePageShowsTheNoticeAndSignsOut()
    {
        var user = User("ul首页");
        user.Get("user/userindex.aspx");
        Assert.Contains("欢迎来到会员中心", user.Page);
        Assert.Contains("退出成功", user.Post("Button1"));
        // After signing out, usermain.aspx shows the timeout text.
        Assert.Contains("登录超时", user.Get("user/usermain.aspx"));
    }

    [Fact]
    public void SavingTheProfileStoresItAndPutsTheListingsBackToUnapproved()
    {
        var user = User("ul资料");
        string id = Listing("ul资料", "ul资料信息", "ul资料.jpg");
        user.Get("user/usermain.aspx");
        // Posts back the city drop-down first, as changing it would, and only then saves with
        // Button1.
        user.Post("$DropDownList1", new() { ["DropDownList1"] = "上海" });
        var answer = user.Post("Button1", new() { ["TextBox6"] = "某路1号", ["TextBox7"] = "简介", ["TextBox8"] = "张三", ["sex"] = "RadioButton1", ["TextBox11"] = "10001" });
        Assert.Contains("更新成功", answer);
        Assert.Equal("pw1|上海|某路1号|简介|张三|男|10001", site.Sql("select userpwd,city,address,jianjie,name,sex,qq from userlog where username='ul资料'"));
        // Saving the profile puts the user's approved listing back to sh 'no'.
        Assert.Equal("no", site.Sql("select sh from jyxxb where id=" + id));
    }

    [Fact]
    public void APostBackAfterTheSessionEndsChangesNothing()
    {
        var user = User("ul超时", vip: true);
        string id = Listing("ul超时", "ul超时信息", "ul超时.jpg");
        string wz = site.Sql("insert into tjwz(title,sh,biaoshi) values('ul超时站','yes','ul超时'); select last_insert_rowid();");
        // The recursive CTE counts from 1 to 16 and inserts 16 approved personal messages. That is
        // more than one page of 15, so ckly.aspx offers LinkButton3.
        site.Sql("with recursive n(i) as (select 1 union all select i+1 from n where i<16) insert into book(title,sh,biaoshi,biaoshi2) select 'ul超时留言','yes','ul超时','geren' from n");
        foreach (var (page, button) in new[] { ("usermain.aspx", "Button1"), ("xxxgvip.aspx?bs=edit&id=" + id, "Button2"), ("wzxg.aspx?typ=edit&id=" + wz, "Button1"), ("ckly.aspx", "$LinkButton3") })
        {
            user.Get("user/" + page);
            // This Browser has the same Page and Url but an empty cookie jar, so its post arrives
            // without the user's session.
            var expired = new Browser(site) { Page = user.Page, Url = user.Url };
            // The same values are sent to every page. Fields that a page lacks simply travel as
            // extra form values.
            expired.Post(button, new() { ["TextBox2"] = "改了", ["CheckBox1"] = "on", ["TextBox4"] = user.Text("Label2") ?? "" });
            // The expected answer is a normal 200 page showing the timeout text, not an error.
            Assert.Equal(HttpStatusCode.OK, expired.Status);
            Assert.Contains("登录超时", expired.Page);
        }
        // Nothing was changed: the picture file is still there and the site title is as before.
        Assert.True(Picture("ul超时.jpg"));
        Assert.Equal("ul超时站", site.Sql("select title from tjwz where id=" + wz));
    }

    [Fact]
    public void APasswordChangeNeedsTheOldPasswordAndTwiceTheNewOne()
    {
        var user = User("ul密码");
        user.Get("user/usermain.aspx");
        var form = new System.Collections.Generic.Dictionary<string, string> { ["TextBox6"] = "路", ["TextBox8"] = "李四", ["TextBox2"] = "错", ["TextBox3"] = "n1", ["TextBox4"] = "n1" };
        Assert.Contains("原密码错误", user.Post("Button1", form));
        form["TextBox2"] = "pw1";
        form["TextBox4"] = "n2";
        Assert.Contains("新密码两次输入不一致", user.Post("Button1", form));
        // After both refusals the password is unchanged and the name is still empty.
        Assert.Equal("pw1|", site.Sql("select userpwd,name from userlog where username='ul密码'"));
        form["TextBox4"] = "n1";
        Assert.Contains("更新成功", user.Post("Button1", form));
        Assert.Equal("n1|李四", site.Sql("select userpwd,name from userlog where username='ul密码'"));
    }

    [Fact]
    public void AUserPublishesAListingWithAPicture()
    {
        var user = User("ul发布");
        user.Get("user/userxxfb.aspx", via: "1.1 proxy");
        Assert.Equal("127.0.0.1", user.Text("Label2"));
        Assert.Contains("value=\"ul发布@example.com\"", user.Page);
        // The category postback runs first. The saved row then shows 招聘 for dlei and 兼职 for xlei.
        user.Post("$DropDownList2", new() { ["DropDownList2"] = "2" });
        var answer = user.Post("Button1", new() { ["TextBox1"] = "ul发布信息", ["DropDownList3"] = "兼职", ["TextBox13"] = "内容", ["TextBox6"] = "k", ["TextBox5"] = "d", ["TextBox9"] = "30" }, "FileUpload1", "a.jpg", new byte[] { 1, 2, 3 });
        Assert.Contains("发布成功", answer);
        var row = site.Sql("select dlei,xlei,neirong,email,biaoshi,sh,img from jyxxb where title='ul发布信息'").Split('|');
        // The first six columns are compared as text. The picture name is only checked for its
        // .jpg ending and for the file existing.
        Assert.Equal("招聘|兼职|内容|ul发布@example.com|ul发布|no", string.Join("|", row[..6]));
        Assert.EndsWith(".jpg", row[6]);
        Assert.True(Picture(row[6]));
        user.Get("user/userxxfb.aspx");
        Assert.Contains("发布成功", user.Post("Button1", new() { ["TextBox1"] = "ul发布无图", ["TextBox13"] = "内容", ["TextBox6"] = "k", ["TextBox5"] = "d", ["TextBox9"] = "30" }, "FileUpload1", "a.pdf", new byte[] { 1 }));
        // A .pdf upload is not kept as a picture, and img is set to "ggad" instead.
        Assert.Equal("ggad", site.Sql("select img from jyxxb where title='ul发布无图'"));
    }

    [Fact]
    public void AVipPublishesAnHtmlText()
    {
        var user = User("ulVIP发布", vip: true);
        user.Get("user/xxfbvip.aspx");
        var answer = user.Post("Button1", new() { ["TextBox1"] = "ulVIP信息", ["FreeTextBox1"] = "<p>粗<b>体</b></p>", ["TextBox6"] = "k", ["TextBox5"] = "d", ["TextBox9"] = "30" }, "FileUpload1", "a.pdf", new byte[] { 1 });
        Assert.Contains("发布成功", answer);
        // The HTML from FreeTextBox1 is stored unchanged.
        Assert.Equal("<p>粗<b>体</b></p>|ggad|ulVIP发布|no", site.Sql("select neirong,img,biaoshi,sh from jyxxb where title='ulVIP信息'"));
    }

    [Fact]
    public void TheEditLinkLeadsAVipToTheVipEditor()
    {
        var plain = User("ul普通");
        plain.Get("user/xgzjyi.aspx?id=7");
        // xgzjyi.aspx sends a plain user to xxxg.aspx and a VIP to xxxgvip.aspx. Listing 7 is only
        // part of the URL here.
        Assert.EndsWith("/user/xxxg.aspx?id=7&bs=edit", plain.Url.ToString());
        var vip = User("ul会员", vip: true);
        vip.Get("user/xgzjyi.aspx?id=7");
        Assert.EndsWith("/user/xxxgvip.aspx?id=7&bs=edit", vip.Url.ToString());
        // The redirects leave the database free for writing.
        User("ul跳转后");
    }

    [Fact]
    public void AnOwnListingIsEditedAndItsPictureRemoved()
    {
        var user = User("ul修改", vip: true);
        string id = Listing("ul修改", "ul修改信息", "ul修改旧.jpg");
        user.Get("user/xxxgvip.aspx?bs=edit&id=" + id);
        Assert.Contains("value=\"ul修改信息\" name=\"TextBox1\"", user.Page);
        // The category drop-down lists the listing's own category, 房产, as its first option.
        Assert.Matches("<select name=\"DropDownList2\"[^>]*>\\s*<option value=\"房产\">", user.Page);
        Assert.Contains("src=\"../up/ul修改旧.jpg\"", user.Page);
        // Changing the category by postback reloads the subcategory list, which then offers 家具.
        user.Post("$DropDownList2", new() { ["DropDownList2"] = "二手" });
        Assert.Contains("<option value=\"家具\">", user.Page);
        var fields = new System.Collections.Generic.Dictionary<string, string> { ["TextBox1"] = "ul修改后", ["DropDownList3"] = "家具", ["FreeTextBox1"] = "<i>新</i>" };
        // A .pdf leaves the picture alone: img keeps the old name and the old file stays.
        Assert.Contains("发布成功", user.Post("Button1", fields, "FileUpload1", "b.pdf", new byte[] { 4 }));
        Assert.Equal("ul修改旧.jpg", site.Sql("select img from jyxxb where id=" + id));
        Assert.True(Picture("ul修改旧.jpg"));
        // A .png replaces the picture: the old file is deleted and the new name and file are
        // stored.
        var answer = user.Post("Button1", fields, "FileUpload1", "b.png", new byte[] { 4 });
        Assert.Contains("发布成功", answer);
        var row = site.Sql("select title,dlei,xlei,neirong,sh,img from jyxxb where id=" + id).Split('|');
        Assert.Equal("ul修改后|二手|家具|<i>新</i>|no", string.Join("|", row[..5]));
        Assert.False(Picture("ul修改旧.jpg"));
        Assert.True(Picture(row[5]));

        user.Get("user/xxxgvip.aspx?bs=edit&id=" + id);
        // Button2 removes only the picture. The row stays, img goes back to "ggad" and the file is
        // deleted.
        Assert.Contains("删除成功", user.Post("Button2"));
        Assert.Equal("ggad", site.Sql("select img from jyxxb where id=" + id));
        Assert.False(Picture(row[5]));
    }

    [Fact]
    public void AnOwnListingIsRecommendedAndDeletedButAnotherUsersIsLeftAlone()
    {
        var owner = User("ul推荐", vip: true);
        string id = Listing("ul推荐", "ul推荐信息", "ul推荐.jpg");
        var other = User("ul旁人", vip: true);
        foreach (var bs in new[] { "tj", "del", "edit" })
            Assert.DoesNotContain("ul推荐信息", other.Get("user/xxxgvip.aspx?bs=" + bs + "&id=" + id));
        Assert.Equal("no||yes", site.Sql("select tj,tjsj,sh from jyxxb where id=" + id));
        Assert.True(Picture("ul推荐.jpg"));

        Assert.Contains("推荐成功", owner.Get("user/xxxgvip.aspx?bs=tj&id=" + id));
        // Recommending sets tj to 'yes' and fills in tjsj.
        Assert.Matches("^yes\\|.+", site.Sql("select tj,tjsj from jyxxb where id=" + id));
        Assert.Contains("删除成功", owner.Get("user/xxxgvip.aspx?bs=del&id=" + id));
        Assert.Equal("0", site.Sql("select count(*) from jyxxb where id=" + id));
        Assert.False(Picture("ul推荐.jpg"));
    }
}
