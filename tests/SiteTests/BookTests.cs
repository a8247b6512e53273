/*
 * Checks the guestbook form: a message posted with the code shown in Label1 is stored with sh 'no'
 * and both biaoshi columns set to 'user'.
 */
using Xunit;

[Collection("site")]
public class BookTests
{
    private readonly Site site;

    public BookTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void AMessageWithTheShownCodeIsStoredUnapprovedAndAWrongCodeIsRefused()
    {
        var visitor = new Browser(site);
        visitor.Get("book.aspx");
        var answer = visitor.Post("Button1", new() { ["TextBox1"] = "书标题一", ["TextBox2"] = "第一条留言", ["TextBox5"] = visitor.Text("Label1") });
        Assert.Contains("留言成功", answer);
        Assert.Equal("第一条留言|no|user|user", site.Sql("select neirong,sh,biaoshi,biaoshi2 from book where title='书标题一'"));

        // The page is fetched again so that the second post uses a fresh form; the wrong code '1'
        // must store nothing.
        visitor.Get("book.aspx");
        answer = visitor.Post("Button1", new() { ["TextBox1"] = "书标题二", ["TextBox2"] = "错码留言", ["TextBox5"] = "1" });
        Assert.Contains("验证码错误", answer);
        Assert.Equal("", site.Sql("select id from book where title='书标题二'"));
    }
}
