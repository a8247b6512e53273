/*
 * Drives the site's admin pages through a signed-in Browser and checks each effect three ways: the
 * returned page text, rows read back with site.Sql, and files under site.Folder. Every test signs
 * in a fresh admin through Admin(), so no session carries over from one test to the next. Files
 * the site writes in gb2312 are read back through Gb, which depends on the code-page provider
 * registered in the constructor. Most tests Get a page before they Post a button, because a
 * post-back works from the last page fetched.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

[Collection("site")]
public class AdminContentTests
{
    private readonly Site site;

    public AdminContentTests(Site site)
    {
        this.site = site;
        // .NET does not include gb2312 among its built-in encodings, so without this registration
        // Encoding.GetEncoding in Gb throws.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    private Browser Admin()
    {
        var admin = new Browser(site);
        admin.SignInAdmin();
        return admin;
    }

    /// <summary>
    /// Decodes the file as gb2312, so that Chinese text the site saved compares equal to the
    /// strings in these tests.
    /// </summary>
    private string Gb(string file)
    {
        return File.ReadAllText(Path.Combine(site.Folder, file), Encoding.GetEncoding("gb2312"));
    }

    [Fact]
    public void AMessageIsApprovedRepliedToAndDeleted()
    {
        var visitor = new Browser(site);
        visitor.Get("book.aspx");
        // The message is posted with the code the page shows in Label1, so it is stored waiting
        // for approval. Its id is then looked up by title, so the title must be unique in the
        // shared database.
        visitor.Post("Button1", new() { ["TextBox1"] = "待审留言八", ["TextBox2"] = "留言内容八", ["TextBox5"] = visitor.Text("Label1") });
        string id = site.Sql("select id from book where title='待审留言八'");
        var admin = Admin();
        // typ=sh approves the message, and a later call with typ=del deletes it. Both act on the
        // id given in the query string.
        Assert.Contains("审核成功", admin.Get("admin/huifu.aspx?typ=sh&id=" + id));
        admin.Get("admin/huifu.aspx?id=" + id);
        Assert.Contains("回复成功", admin.Post("Button1", new() { ["TextBox1"] = "管理员回复八" }));
        // Approval and reply land on the same row: sh becomes yes and huifu holds the reply text,
        // joined by '|' in the Sql result.
        Assert.Equal("yes|管理员回复八", site.Sql("select sh,huifu from book where id=" + id));
        // The public list shows the reply only after the message has been approved.
        Assert.Contains("管理员回复八", visitor.Get("fbook.aspx"));
        Assert.Contains("删除成功", admin.Get("admin/huifu.aspx?typ=del&id=" + id));
        // An empty Sql result means the row is gone.
        Assert.Equal("", site.Sql("select id from book where id=" + id));
        // Deleting an id that no longer exists reports failure instead of success.
        Assert.Contains("删除失败", admin.Get("admin/huifu.aspx?typ=del&id=" + id));
    }

    [Fact]
    public void TheListingNumberLeadsToTheEditOrDeletePage()
    {
        var admin = Admin();
        admin.Get("admin/scbjdxx.aspx");
        // The number in TextBox2 leads to the edit page and the number in TextBox1 to the delete
        // page, both with tid=1. Only the redirect address is checked, not any row.
        admin.Post("Button2", new() { ["TextBox2"] = "81" });
        Assert.EndsWith("admin/xxxg.aspx?id=81&bs=edit&tid=1", admin.Url.ToString());
        admin.Get("admin/scbjdxx.aspx");
        admin.Post("Button1", new() { ["TextBox1"] = "82" });
        Assert.EndsWith("admin/shanchu.aspx?id=82&bs=del&tid=1", admin.Url.ToString());
    }

    [Fact]
    public void EditingAListingSavesItApprovedAndReplacesThenRemovesItsPicture()
    {
        string up = Path.Combine(site.Folder, "up");
        Directory.CreateDirectory(up);
        File.WriteAllText(Path.Combine(up, "old8.jpg"), "old");
        // The row is inserted directly with sh 'no' and an existing picture file, so the test
        // controls the starting state of both the row and up/.
        site.Sql("insert into jyxxb(title,dlei,xlei,tj,img,neirong,gjz,miaoshu,guoqi,city,sh) values('改前八','招聘','兼职','no','old8.jpg','旧','g','m','30','上海','no')");
        string id = site.Sql("select id from jyxxb where title='改前八'");
        var admin = Admin();
        admin.Get("admin/xxxg.aspx?id=" + id);
        Assert.Contains("value=\"改前八\"", admin.Page);
        // Each dropdown is expected to list the row's own dlei and xlei first.
        Assert.Matches("id=\"DropDownList2\">\\s*<option value=\"招聘\">", admin.Page);
        Assert.Matches("id=\"DropDownList3\">\\s*<option value=\"兼职\">兼职</option>\\s*<option value=\"全职\">", admin.Page);
        Assert.Contains("src=\"../up/old8.jpg\"", admin.Page);
        // Changing DropDownList2 posts back and refills DropDownList3 with the small categories of
        // the new big category.
        admin.Post("$DropDownList2", new() { ["DropDownList2"] = "二手" });
        Assert.Matches("id=\"DropDownList3\">\\s*<option value=\"电脑\">电脑</option>\\s*<option value=\"家具\">", admin.Page);
        // Choosing a city copies it into TextBox15.
        admin.Post("$DropDownList1", new() { ["DropDownList1"] = "广州" });
        Assert.Contains("value=\"广州\" name=\"TextBox15\"", admin.Page);
        var fields = new System.Collections.Generic.Dictionary<string, string> { ["TextBox1"] = "改后八", ["DropDownList3"] = "家具", ["FreeTextBox1"] = "<p>新正文八</p>", ["TextBox11"] = "1" };
        // A .pdf upload still saves the other fields but leaves img and old8.jpg untouched.
        Assert.Contains("更新成功", admin.Post("Button1", fields, "FileUpload1", "n.pdf", new byte[] { 1 }));
        Assert.Equal("old8.jpg", site.Sql("select img from jyxxb where id=" + id));
        Assert.True(File.Exists(Path.Combine(up, "old8.jpg")));
        // A .png upload replaces the picture: img gets a new .png name, the new file is written
        // and old8.jpg is deleted.
        Assert.Contains("更新成功", admin.Post("Button1", fields, "FileUpload1", "n.png", new byte[] { 1, 2, 3 }));
        var row = site.Sql("select title,dlei,xlei,neirong,city,sh,img from jyxxb where id=" + id).Split('|');
        // Saving also sets sh to yes, so an admin edit approves the listing.
        Assert.Equal("改后八|二手|家具|<p>新正文八</p>|广州|yes", string.Join("|", row.Take(6)));
        Assert.EndsWith(".png", row[6]);
        Assert.True(File.Exists(Path.Combine(up, row[6])));
        Assert.False(File.Exists(Path.Combine(up, "old8.jpg")));
        // Button2 removes the picture: img goes back to ggad and the file under up/ is deleted.
        Assert.Contains("更新成功", admin.Post("Button2"));
        Assert.Equal("ggad", site.Sql("select img from jyxxb where id=" + id));
        Assert.False(File.Exists(Path.Combine(up, row[6])));
    }

    [Fact]
    public void BulkMailGoesToEveryUserAndToEveryListedAddress()
    {
        new Browser(site).Register("mailuser8");
        // This row's email is not a valid address, so sending to every user reports failure. The
        // mail to the properly registered user is still expected to go out.
        site.Sql("insert into userlog(username,email) values('mailbad8','mailbad8')");
        var admin = Admin();
        admin.Get("admin/ylfsong.aspx");
        Assert.Equal("list1@example.com,list2@example.com", admin.Text("TextBox1").Trim());
        Assert.Contains("欢迎光临本站", admin.Text("FreeTextBox1"));
        Assert.Contains("alert('发送失败')", admin.Post("Button1", new() { ["FreeTextBox1"] = "<p>群发一</p>", ["TextBox2"] = "通知" }));
        // Mails are matched on the Base64 form of the UTF-8 body, because that is how the body
        // appears in the stored message.
        string one = Convert.ToBase64String(Encoding.UTF8.GetBytes("<p>群发一</p>"));
        Assert.Contains(site.Mails(), m => m.Contains("\nTo: mailuser8@example.com") && m.Contains(one));
        admin.Get("admin/ylfsong.aspx");
        // The doubled and trailing commas leave empty entries in the list, yet the send still
        // reports success and each of the two addresses gets its own mail.
        Assert.Contains("发送成功", admin.Post("Button2", new() { ["TextBox1"] = "b8a@example.com,,b8b@example.com,", ["FreeTextBox1"] = "<p>群发二</p>" }));
        string two = Convert.ToBase64String(Encoding.UTF8.GetBytes("<p>群发二</p>"));
        foreach (var to in new[] { "b8a@example.com", "b8b@example.com" })
            Assert.Contains(site.Mails(), m => m.Contains("\nTo: " + to) && m.Contains(two));
    }

    [Fact]
    public void ASavedTemplateBecomesTheGeneratedIndex()
    {
        string template = "<html><body>模板八号</body></html>";
        var admin = Admin();
        admin.Get("admin/taobao.aspx");
        // Button1 saves TextBox1 unchanged to taobao/indexmb.htm, and reopening the page loads
        // that file back into TextBox1.
        Assert.Contains("更新成功", admin.Post("Button1", new() { ["TextBox1"] = template }));
        Assert.Equal(template, Gb("taobao/indexmb.htm"));
        admin.Get("admin/taobao.aspx");
        Assert.Equal(template, admin.Text("TextBox1").Trim());
        // Button3 writes taobao/index.htm, which here comes out equal to the saved template.
        Assert.Contains("更新成功", admin.Post("Button3"));
        Assert.Equal(template, Gb("taobao/index.htm"));
    }

    [Fact]
    public void OnlyTheMissingTextFilesAreCreatedAndListed()
    {
        var admin = Admin();
        admin.Get("admin/taobao.aspx");
        // Button4 makes sure that files 1.txt to 52.txt exist in taobao/tbtext.
        admin.Post("Button4");
        Assert.All(Enumerable.Range(1, 52), i => Assert.True(File.Exists(Path.Combine(site.Folder, "taobao", "tbtext", i + ".txt"))));
        File.Delete(Path.Combine(site.Folder, "taobao", "tbtext", "7.txt"));
        admin.Get("admin/taobao.aspx");
        // After 7.txt is deleted, each existing file answers "false" and the recreated one answers
        // with its number followed by <br>. So six "false" entries come before "7<br>", and file 8
        // gives "false" again.
        Assert.StartsWith(string.Concat(Enumerable.Repeat("false", 6)) + "7<br>false", admin.Post("Button4"));
        Assert.Equal("", Gb("taobao/tbtext/7.txt"));
    }

    [Fact]
    public void AnArticlePageIsGeneratedAndANameOutsideItsFolderIsRefused()
    {
        // 48.txt is emptied first so that its starting content is known.
        File.WriteAllText(Path.Combine(site.Folder, "taobao", "tbtext", "48.txt"), "");
        var admin = Admin();
        // lei carries markup characters to check that they are escaped in the generated title.
        admin.Get("admin/tbtbxx.aspx?id=48&lei=" + Uri.EscapeDataString("文章<八>"));
        Assert.Contains("../taobao/htm/48.htm", admin.Text("Label2"));
        // Button1 writes TextBox1 into tbtext/48.txt and builds htm/48.htm from it, using the
        // HTML-escaped lei as the title and wrapping the text in a div.
        Assert.Contains("生成成功", admin.Post("Button1", new() { ["TextBox1"] = "<p>正文八</p>" }));
        Assert.Equal("<p>正文八</p>", Gb("taobao/tbtext/48.txt"));
        string page = Gb("taobao/htm/48.htm");
        Assert.Contains("<title>文章&lt;八&gt;</title>", page);
        Assert.Contains("<div><p>正文八</p></div>", page);
        // An id containing ../ would point outside tbtext, so the page answers 400.
        admin.Get("admin/tbtbxx.aspx?id=../htm/48&lei=x");
        Assert.Equal(HttpStatusCode.BadRequest, admin.Status);
    }

    [Fact]
    public void TheEditedTopBarShowsOnTheDetailPage()
    {
        var admin = Admin();
        admin.Get("admin/hywzwjgl.aspx");
        // The current control is read and extended rather than replaced, so its existing content,
        // TopBarControl included, is kept.
        string top = admin.Text("TextBox1").Trim();
        Assert.Contains("TopBarControl", top);
        Assert.Contains("更新成功", admin.Post("Button1", new() { ["TextBox1"] = top + "<p>页头公告八</p>" }));
        Assert.Equal(top + "<p>页头公告八</p>", Gb("flxx/top.ascx"));
        var visitor = new Browser(site);
        // The detail page may keep showing the old control for a while after the file changes. The
        // test therefore polls every half second, up to 60 tries or about 30 seconds.
        for (int i = 0; i < 60 && !visitor.Get("flxx/detail.aspx").Contains("页头公告八"); i++) Thread.Sleep(500);
        Assert.Contains("页头公告八", visitor.Page);
    }

    [Fact]
    public void ATbRowIsAddedAndListed()
    {
        var admin = Admin();
        admin.Get("admin/tsxxxg.aspx");
        string before = site.Sql("select count(*) from tb");
        Assert.Contains("添加成功", admin.Post("Button1"));
        // The count is taken before and after, so rows left by other tests do not matter; the
        // listing then shows the newest id followed by '：yes'.
        Assert.Equal(int.Parse(before) + 1, int.Parse(site.Sql("select count(*) from tb")));
        Assert.Contains(site.Sql("select max(id) from tb") + "：yes", admin.Get("admin/tsxxxg.aspx"));
    }
}
