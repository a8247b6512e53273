/*
 * Tests the public site directory under flxx/: the detail page, the category list hymore and the
 * city list dzmore. AddSites writes rows straight into tjwz. The results are read back as the
 * detail.aspx ids the lists link to, through Ids, and as the enabled state of the four pager
 * links, through Pager. Each test uses its own titles, categories and cities, so rows from other
 * tests in the shared database do not change its counts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class DirectoryTests
{
    private readonly Site site;

    public DirectoryTests(Site site)
    {
        this.site = site;
    }

    // Adds sites title01, title02, ... (address http://sNN.example.com) and returns the last one's id.
    private string AddSites(string title, int count, string leib, string dizhi, string sh)
    {
        // The values are placed directly into the SQL text, so titles and other values passed in
        // must not contain a single quote.
        var rows = Enumerable.Range(1, count).Select(i => $"('{title}{i:D2}','http://s{i:D2}.example.com','{leib}','{dizhi}','{title}简介','{sh}','u')");
        site.Sql("insert into tjwz(title,strurl,leib,dizhi,jianjie,sh,biaoshi) values " + string.Join(",", rows));
        // The highest id among the matching titles is the row inserted last.
        return site.Sql($"select max(id) from tjwz where title like '{title}%'");
    }

    private static string[] Ids(string list)
    {
        // Returns the id of every detail.aspx link in the given markup, in order.
        return Regex.Matches(list, @"detail\.aspx\?id=(\d+)").Select(m => m.Groups[1].Value).ToArray();
    }

    // "1" for each of LinkButton1..4 that is enabled (renders a postback link), "0" for a disabled one.
    private static string Pager(Browser visitor)
    {
        // A disabled LinkButton renders without href, so the result reads like '0011' when first
        // and previous are off and next and last are on.
        return string.Concat(Enumerable.Range(1, 4).Select(i => Regex.IsMatch(visitor.Page, $"<a id=\"LinkButton{i}\"[^>]* href=") ? "1" : "0"));
    }

    [Fact]
    public void TheDetailPageShowsAnApprovedSiteAndThirtyRandomApprovedSites()
    {
        // 31 approved sites guarantee there are more than 30 to pick from; id is the last one
        // added, number 31.
        string id = AddSites("详情站点", 31, "购物", "上海", "yes");
        string hidden = AddSites("详情未审", 1, "购物", "上海", "no");
        var visitor = new Browser(site);
        visitor.Get("flxx/detail.aspx?id=" + id);
        // Label1 links the title to the site's own address.
        Assert.Equal("<a href=\"http://s31.example.com\" target=_blank>详情站点31</a>", visitor.Text("Label1"));
        Assert.Contains(">http://s31.example.com</a>", visitor.Text("Label2"));
        Assert.Contains("href=\"hymore.aspx?lei=购物\"", visitor.Text("Label3"));
        Assert.Contains("href=\"dzmore.aspx?lei=上海\"", visitor.Text("Label4"));
        Assert.Equal("详情站点简介", visitor.Text("Label5"));
        Assert.Contains("<title>详情站点31", visitor.Page);
        Assert.Contains("href=\"http://s31.example.com\"", visitor.Page);
        Assert.Contains("网址导航", visitor.Page);
        Assert.Contains("版权所有", visitor.Page);
        // The category and city lists are expected to include 新闻 and 北京.
        Assert.Contains("hymore.aspx?lei=新闻", visitor.Text("DataList2"));
        Assert.Contains("dzmore.aspx?lei=北京", visitor.Text("DataList3"));

        // At least 31 sites are approved, so the random list holds exactly 30, none unapproved.
        var listed = Ids(visitor.Text("DataList4"));
        Assert.Equal(30, listed.Distinct().Count());
        Assert.Equal("0", site.Sql("select count(*) from tjwz where sh<>'yes' and id in (" + string.Join(",", listed) + ")"));

        // The detail page of an unapproved site shows nothing of it.
        visitor.Get("flxx/detail.aspx?id=" + hidden);
        Assert.Equal("", visitor.Text("Label1"));
        Assert.DoesNotContain("详情未审", visitor.Page);
    }

    [Fact]
    public void NamesAndTitlesWithMarkupCharactersAreShownAsText()
    {
        string id = AddSites("甲&乙<站>", 1, "R&D <新>", "R&D <新>", "yes");
        var visitor = new Browser(site);
        foreach (var page in new[] { "hymore", "dzmore" })
        {
            visitor.Get("flxx/" + page + ".aspx?lei=" + System.Uri.EscapeDataString("R&D <新>"));
            // Both list pages echo lei in Label3 escaped, and show the site title escaped.
            Assert.Contains("<span id=\"Label3\">R&amp;D &lt;新&gt;</span>", visitor.Page);
            Assert.Contains(">甲&amp;乙&lt;站&gt;01</a>", visitor.Page);
        }
        visitor.Get("flxx/detail.aspx?id=" + id);
        // On the detail page the category link's lei is escaped both in the href and in the link
        // text.
        Assert.Contains("<a href=\"hymore.aspx?lei=R&amp;D &lt;新&gt;\" target=_blank>R&amp;D &lt;新&gt;</a>", visitor.Page);
        Assert.Contains("<title>甲&amp;乙&lt;站&gt;01", visitor.Page);
        Assert.Contains(">甲&amp;乙&lt;站&gt;01</a>", visitor.Page);
    }

    [Fact]
    public void ACategoryShowsTwentySevenSitesAPageWithThePager()
    {
        // 28 approved sites at 27 a page give 2 pages. Page 2 holds only the last one added, so
        // the list runs in insertion order.
        string last = AddSites("分页站点", 28, "分页类别", "广州", "yes");
        AddSites("分页未审", 1, "分页类别", "广州", "no");
        var visitor = new Browser(site);
        visitor.Get("flxx/hymore.aspx?lei=分页类别");
        Assert.Equal("分页类别", visitor.Text("Label3"));
        // Label1 holds the page count and Label2 the current page.
        Assert.Equal(("2", "1"), (visitor.Text("Label1"), visitor.Text("Label2")));
        Assert.Equal(27, Ids(visitor.Text("DataList3")).Length);
        Assert.DoesNotContain("分页站点28", visitor.Page);
        Assert.DoesNotContain("分页未审", visitor.Page);
        // On page 1, first and previous are disabled and next and last are enabled.
        Assert.Equal("0011", Pager(visitor));
        Assert.Contains("dzmore.aspx?lei=北京", visitor.Text("DataList2"));
        Assert.Contains("hymore.aspx?lei=新闻", visitor.Text("DataList1"));

        // next, previous, last, first
        foreach (var (button, page) in new[] { ("$LinkButton3", "2"), ("$LinkButton2", "1"), ("$LinkButton4", "2"), ("$LinkButton1", "1") })
        {
            visitor.Post(button);
            Assert.Equal(page, visitor.Text("Label2"));
            var ids = Ids(visitor.Text("DataList3"));
            if (page == "2") Assert.Equal(new[] { last }, ids);
            else Assert.Equal(27, ids.Length);
            // On page 2 the pattern flips to 1100.
            Assert.Equal(page == "2" ? "1100" : "0011", Pager(visitor));
        }
    }

    [Fact]
    public void ACityListsItsOwnApprovedSitesOnly()
    {
        // The unapproved site in the same city and the approved site in another city must both
        // stay off this list.
        AddSites("甲城站点", 2, "新闻", "测试甲城", "yes");
        AddSites("甲城未审", 1, "新闻", "测试甲城", "no");
        AddSites("乙城站点", 1, "新闻", "测试乙城", "yes");
        var visitor = new Browser(site);
        visitor.Get("flxx/dzmore.aspx?lei=测试甲城");
        Assert.Equal("测试甲城", visitor.Text("Label3"));
        var list = visitor.Text("DataList3");
        Assert.Equal(2, Ids(list).Length);
        Assert.Contains("甲城站点01", list);
        Assert.Contains("甲城站点02", list);
        Assert.DoesNotContain("乙城站点", visitor.Page);
        Assert.DoesNotContain("甲城未审", visitor.Page);
        // One page: first/previous and next/last are all disabled.
        Assert.Equal(("1", "1", "0000"), (visitor.Text("Label1"), visitor.Text("Label2"), Pager(visitor)));
        Assert.Contains("网址导航", visitor.Page);
        Assert.Contains("dzmore.aspx?lei=北京", visitor.Text("DataList1"));
        Assert.Contains("hymore.aspx?lei=新闻", visitor.Text("DataList2"));
    }
}
