/*
 * Tests showfypage of Portal.DataAccess through a small page that calls it with a page size of 3,
 * then steps through the pages with its four link buttons. The page's handlers only set Label2,
 * the current page, before each call. showfypage fills the DataList and Label1, the page count.
 * The test rows carry biaoshi 'fenye', so rows from other tests never reach the query.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class DataAccessTests
{
    private readonly Site site;

    public DataAccessTests(Site site)
    {
        this.site = site;
    }

    // No page of the site calls showfypage, so the test writes one into its own copy of web/, with the
    // byte order mark that tells the site's gb2312 setting the page is UTF-8.
    private const string PagingPage = @"<%@ Page Language=""C#"" %>
<script runat=""server"">
void Show() { new Portal.DataAccess().showfypage(""select title from book where biaoshi='fenye' order by id"", Label1, Label2, LinkButton1, LinkButton2, LinkButton3, LinkButton4, DataList1, 3); }
void Page_Load(object sender, EventArgs e) { if (!IsPostBack) { Label2.Text = ""1""; Show(); } }
void First(object sender, EventArgs e) { Label2.Text = ""1""; Show(); }
void Previous(object sender, EventArgs e) { Label2.Text = (int.Parse(Label2.Text) - 1).ToString(); Show(); }
void Next(object sender, EventArgs e) { Label2.Text = (int.Parse(Label2.Text) + 1).ToString(); Show(); }
void Last(object sender, EventArgs e) { Label2.Text = Label1.Text; Show(); }
</script>
<html><body><form id=""form1"" runat=""server"">
<asp:DataList ID=""DataList1"" runat=""server""><ItemTemplate>[<%# Eval(""title"") %>]</ItemTemplate></asp:DataList>
<asp:Label ID=""Label2"" runat=""server"" />/<asp:Label ID=""Label1"" runat=""server"" />
<asp:LinkButton ID=""LinkButton1"" runat=""server"" OnClick=""First"">首页</asp:LinkButton>
<asp:LinkButton ID=""LinkButton2"" runat=""server"" OnClick=""Previous"">上一页</asp:LinkButton>
<asp:LinkButton ID=""LinkButton3"" runat=""server"" OnClick=""Next"">下一页</asp:LinkButton>
<asp:LinkButton ID=""LinkButton4"" runat=""server"" OnClick=""Last"">尾页</asp:LinkButton>
</form></body></html>";

    private static string[] Rows(string page)
    {
        // Collects the bracketed 分页N titles that the DataList renders, in page order.
        return Regex.Matches(page, "\\[(分页\\d)\\]").Select(m => m.Groups[1].Value).ToArray();
    }

    [Fact]
    public void ShowfypageShowsOnePageOfRowsAndMovesBetweenPages()
    {
        File.WriteAllText(Path.Combine(site.Folder, "fenye.aspx"), PagingPage, System.Text.Encoding.UTF8);
        // Seven rows at 3 a page make 3 pages holding 3, 3 and 1 rows.
        site.Sql("insert into book(title,biaoshi) values " + string.Join(",", Enumerable.Range(1, 7).Select(i => "('分页" + i + "','fenye')")));
        var visitor = new Browser(site);
        var page = visitor.Get("fenye.aspx");
        Assert.Equal(new[] { "分页1", "分页2", "分页3" }, Rows(page));
        Assert.Equal("1", visitor.Text("Label2"));
        Assert.Equal("3", visitor.Text("Label1"));
        // Next adds one to Label2, giving page 2 with rows 4 to 6.
        Assert.Equal(new[] { "分页4", "分页5", "分页6" }, Rows(visitor.Post("$LinkButton3")));
        Assert.Equal("2", visitor.Text("Label2"));
        // Last copies Label1 into Label2, landing on page 3, which holds only the seventh row.
        Assert.Equal(new[] { "分页7" }, Rows(visitor.Post("$LinkButton4")));
        Assert.Equal("3", visitor.Text("Label2"));
        Assert.Equal("3", visitor.Text("Label1"));
        // First resets Label2 to 1 and shows the first three rows again.
        Assert.Equal(new[] { "分页1", "分页2", "分页3" }, Rows(visitor.Post("$LinkButton1")));
        Assert.Equal("1", visitor.Text("Label2"));
    }
}
