/*
 * Tests the pages a visitor uses without signing in: the guestbook list, the quick publishing
 * form, the forgotten-password mail and the report form. Forms that ask for a code are posted with
 * the one shown in Label1, read after the Get that rendered it. Enabled and Options inspect the
 * rendered markup. Results are checked through rows read with site.Sql and through the mails the
 * Site collects.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class PublicPagesTests
{
    private readonly Site site;

    public PublicPagesTests(Site site)
    {
        this.site = site;
    }

    private static bool Enabled(string page, string id)
    {
        // An enabled LinkButton renders href right after its id; a disabled one has no href there.
        return Regex.IsMatch(page, "<a id=\"" + id + "\" href=");
    }

    private static string[] Options(string page, string select)
    {
        // Singleline lets .*? cross line breaks, and the lazy match stops at the select's own
        // closing tag.
        var list = Regex.Match(page, "<select name=\"" + select + "\".*?</select>", RegexOptions.Singleline).Value;
        // Option values come back in the order the page lists them.
        return Regex.Matches(list, "<option [^>]*value=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
    }

    [Fact]
    public void TheGuestbookListShowsApprovedMessagesFifteenAPage()
    {
        // There are 16 approved messages and one waiting. The 15 newest, 16 down to 02, fill page
        // 1, and message 01 goes to page 2.
        for (int i = 1; i <= 16; i++)
            site.Sql($"insert into book(title,neirong,huifu,sh,biaoshi,biaoshi2) values('分页留言{i:00}','内容{i:00}','回复{i:00}','yes','user','user')");
        site.Sql("insert into book(title,neirong,sh,biaoshi,biaoshi2) values('未审留言','不显示','no','user','user')");
        // These are the rows the list shows, rounded up to pages: for example, 31 rows give
        // (31+14)/15 = 3 pages.
        int pages = (int.Parse(site.Sql("select count(*) from book where sh='yes' and biaoshi='user' and biaoshi2='user'")) + 14) / 15;
        var visitor = new Browser(site);

        var page = visitor.Get("fbook.aspx");
        Assert.Equal(15, Regex.Matches(page, "<b>分页留言\\d\\d</b>").Count);
        // Carriage returns are removed so the match does not depend on line endings.
        Assert.Contains("<b>分页留言16</b><br />\n内容16<br />\n管理员回复：回复16", page.Replace("\r", ""));
        Assert.DoesNotContain("分页留言01", page);
        Assert.DoesNotContain("未审留言", page);
        Assert.Equal("1", visitor.Text("Label2"));
        Assert.Equal(pages.ToString(), visitor.Text("Label1"));
        Assert.False(Enabled(page, "LinkButton1") || Enabled(page, "LinkButton2"));
        Assert.True(Enabled(page, "LinkButton3") && Enabled(page, "LinkButton4"));

        page = visitor.Post("$LinkButton3");
        Assert.Equal("2", visitor.Text("Label2"));
        Assert.Contains("<b>分页留言01</b>", page);
        Assert.DoesNotContain("分页留言02", page);
        Assert.True(Enabled(page, "LinkButton1") && Enabled(page, "LinkButton2"));
        // Other tests add approved messages too, so next and last are only expected to stay
        // enabled on page 2 when there are more than two pages.
        Assert.Equal(pages > 2, Enabled(page, "LinkButton3") || Enabled(page, "LinkButton4"));

        page = visitor.Post("$LinkButton2");
        Assert.Equal("1", visitor.Text("Label2"));
        Assert.Contains("<b>分页留言16</b>", page);

        page = visitor.Post("$LinkButton4");
        Assert.Equal(pages.ToString(), visitor.Text("Label2"));
        Assert.False(Enabled(page, "LinkButton3") || Enabled(page, "LinkButton4"));
        Assert.DoesNotContain("未审留言", page);

        page = visitor.Post("$LinkButton1");
        Assert.Equal("1", visitor.Text("Label2"));
        Assert.Contains("<b>分页留言16</b>", page);
    }

    private static System.Collections.Generic.Dictionary<string, string> Listing(string title, Browser visitor)
    {
        return new()
        {
            ["TextBox1"] = title, ["TextBox13"] = "信息内容", ["TextBox6"] = "关键字", ["TextBox5"] = "描述", ["TextBox4"] = "联系人甲",
            ["TextBox2"] = "010-1234", ["TextBox8"] = "13800000000", ["TextBox10"] = "m@msn.com", ["TextBox3"] = "12345",
            ["TextBox7"] = "a@example.com", ["TextBox14"] = "某路1号", ["TextBox9"] = "30", ["TextBox11"] = visitor.Text("Label1")
        };
    }

    [Fact]
    public void AVisitorPublishesAListingWithAPictureInTheChosenCategoriesAndCity()
    {
        var visitor = new Browser(site);
        visitor.Get("ksfb.aspx");
        // The city starts as 北京 in TextBox15.
        Assert.Equal("北京", Regex.Match(visitor.Page, "value=\"([^\"]*)\" name=\"TextBox15\"").Groups[1].Value);
        visitor.Post("$DropDownList2", new() { ["DropDownList2"] = "2" });
        // Picking big category 2 refills DropDownList3 with exactly the xlei rows whose biaoshi is
        // 2, in the order of the Sql rows split on newlines.
        Assert.Equal(site.Sql("select xiaolei from xlei where biaoshi='2'").Split('\n'), Options(visitor.Page, "DropDownList3"));
        visitor.Post("$DropDownList1", new() { ["DropDownList1"] = "广州" });
        Assert.Equal("广州", Regex.Match(visitor.Page, "value=\"([^\"]*)\" name=\"TextBox15\"").Groups[1].Value);

        var fields = Listing("带图快速信息", visitor);
        fields["DropDownList3"] = "兼职";
        fields["CheckBox1"] = "on";
        // An upload named with an upper-case .PNG is accepted as a picture.
        var answer = visitor.Post("Button1", fields, "FileUpload1", "photo.PNG", new byte[] { 0x89, 0x50, 0x4e, 0x47, 1, 2, 3 });
        Assert.Contains("发布成功/等待审核", answer);
        // CheckBox1 sets tj to yes, and a visitor's listing is stored with the request address,
        // biaoshi 游客 and sh no.
        Assert.Equal("招聘|兼职|yes|信息内容|关键字|描述|联系人甲|010-1234|13800000000|m@msn.com|12345|a@example.com|广州|某路1号|30|127.0.0.1|游客|no",
            site.Sql("select dlei,xlei,tj,neirong,gjz,miaoshu,lianxiren,lianxitel,shouji,msn,qq,email,city,adress,guoqi,ip,biaoshi,sh from jyxxb where title='带图快速信息'"));
        var img = site.Sql("select img from jyxxb where title='带图快速信息'");
        // The stored name is 14 digits followed by a lower-case .png, and the file under up/ keeps
        // the uploaded bytes unchanged.
        Assert.Matches("^\\d{14}\\.png$", img);
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4e, 0x47, 1, 2, 3 }, File.ReadAllBytes(Path.Combine(site.Folder, "up", img)));
    }

    [Fact]
    public void AListingWithoutAPictureIsStoredWithTheDefaultImage()
    {
        var visitor = new Browser(site);
        visitor.Get("ksfb.aspx");
        Assert.Contains("发布成功/等待审核", visitor.Post("Button1", Listing("无图快速信息", visitor)));
        // With nothing chosen, the listing gets the first big and small category, tj no, the
        // default image ggad and the first city.
        Assert.Equal("房产|出租|no|ggad|北京|联系人甲|游客|no",
            site.Sql("select dlei,xlei,tj,img,city,lianxiren,biaoshi,sh from jyxxb where title='无图快速信息'"));
        visitor.Get("ksfb.aspx");
        // A non-picture upload also leaves img at ggad.
        Assert.Contains("发布成功/等待审核", visitor.Post("Button1", Listing("非图快速信息", visitor), "FileUpload1", "a.pdf", new byte[] { 1 }));
        Assert.Equal("ggad", site.Sql("select img from jyxxb where title='非图快速信息'"));
    }

    [Fact]
    public void AForgottenPasswordIsMailedOnlyToAMatchingNameAndEmail()
    {
        site.Sql("insert into userlog(username,userpwd,email) values('忘记者','旧密码7q','forget@example.com')");
        var visitor = new Browser(site);
        // Mails are counted first, so the post with a wrong email can be shown to send nothing.
        int before = site.Mails().Length;

        visitor.Get("forget_PWD.aspx");
        var answer = visitor.Post("Button1", new() { ["TextBox1"] = "忘记者", ["TextBox4"] = "other@example.com", ["TextBox5"] = visitor.Text("Label1") });
        Assert.Contains("请输入正确的用户名和邮件", answer);
        Assert.Equal(before, site.Mails().Length);

        visitor.Get("forget_PWD.aspx");
        answer = visitor.Post("Button1", new() { ["TextBox1"] = "忘记者", ["TextBox4"] = "forget@example.com", ["TextBox5"] = visitor.Text("Label1") });
        Assert.Contains("发送成功", answer);
        var mail = Assert.Single(site.Mails(), m => m.Contains("To: forget@example.com"));
        // The body is the second part after splitting on blank lines. It holds Base64-encoded
        // UTF-8, so line breaks are removed before decoding.
        var body = Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Split(mail.Replace("\r", ""), "\n\n", RegexOptions.None)[1].Replace("\n", "")));
        Assert.Contains("你好忘记者", body);
        Assert.Contains("找回的密码是旧密码7q", body);
    }

    [Fact]
    public void AReportIsStoredAgainstTheListing()
    {
        site.Sql("insert into jyxxb(title,biaoshi,sh) values('被举报信息','发布者乙','yes')");
        var id = site.Sql("select id from jyxxb where title='被举报信息'");
        var visitor = new Browser(site);
        visitor.Get("jubao.aspx?id=" + id);
        // The report form opens already filled in with the listing's title.
        Assert.Contains("value=\"被举报信息\"", visitor.Page);
        var answer = visitor.Post("Button1", new() { ["TextBox2"] = "这是虚假信息", ["TextBox5"] = visitor.Text("Label1") });
        Assert.Contains("留言成功", answer);
        // jb stores the listing title, the listing id in biaoshi and the listing's own biaoshi in
        // name.
        Assert.Equal("被举报信息|" + id + "|发布者乙", site.Sql("select title,biaoshi,name from jb where neirong='这是虚假信息'"));
    }
}
