/*
 * Lists approved tjwz rows whose dizhi equals the lei query value, 35 per page. First load keeps
 * lei in view state, shows it HTML-encoded in Label3, binds the city and tl lists and shows page
 * 1. Label2 holds the current page number and Label1 the page count; each link button changes
 * Label2 and calls show again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Portal;


namespace _mivalia.flxx {
    public partial class dzmore : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            if (!Page.IsPostBack) {
                // A missing lei becomes "", so the later ToString and Replace calls have a value;
                // view state keeps it for paging postbacks.
                this.ViewState["lei"] = Request["lei"] ?? "";
                Label3.Text = Server.HtmlEncode(this.ViewState["lei"].ToString());
                Label2.Text = "1";
                infoshow();
                show();
            }
        }
        private void infoshow() {
            //取出城市
            DataAccess shujuku = new DataAccess();
            DataList1.DataSource = shujuku.getdataset("select * from city");
            DataList1.DataBind();
            DataList2.DataSource = shujuku.getdataset("select * from tl");
            DataList2.DataBind();
            shujuku.close();
        }

        private void show() {
            // Quotes in lei are doubled to stay inside the SQL literal.
            string sql = "select * from tjwz where sh='yes' and dizhi='" + this.ViewState["lei"].ToString().Replace("'", "''") + "' ";
            int ndqym = Convert.ToInt32(Label2.Text);
            DataAccess shujuku =new DataAccess();
            DataSet sj =shujuku.getdataset(sql);
            PagedDataSource fy = new PagedDataSource();
            fy.DataSource = sj.Tables[0].DefaultView;
            fy.AllowPaging = true;
            fy.PageSize = 35;
            // PagedDataSource indexes pages from zero, so page 1 is index 0. For example, 80 rows
            // give a PageCount of 3, and page 3 shows rows 71 to 80.
            fy.CurrentPageIndex = ndqym - 1;
            LinkButton1.Enabled = true;
            LinkButton2.Enabled = true;
            LinkButton3.Enabled = true;
            LinkButton4.Enabled = true;
            if (ndqym == 1) {
                LinkButton1.Enabled = false;
                LinkButton2.Enabled = false;
            }
            // With a single page both checks pass and all four links are disabled.
            if (ndqym == fy.PageCount) {
                LinkButton3.Enabled = false;
                LinkButton4.Enabled = false;
            }
            Label1.Text = fy.PageCount.ToString();
            DataList3.DataSource = fy;
            DataList3.DataBind();

            shujuku.close();
        }






        protected void LinkButton1_Click(object sender, EventArgs e) {
            Label2.Text = "1";
            show();
        }
        protected void LinkButton2_Click(object sender, EventArgs e) {
            // Relies on the previous link being disabled on page 1 so the index cannot go below
            // zero.
            Label2.Text = Convert.ToString(Convert.ToInt32(Label2.Text) - 1);
            show();
        }
        protected void LinkButton3_Click(object sender, EventArgs e) {
            Label2.Text = Convert.ToString(Convert.ToInt32(Label2.Text) + 1);
            show();
        }
        protected void LinkButton4_Click(object sender, EventArgs e) {
            // Jumps to the last page by copying the page count shown in Label1.
            Label2.Text = Label1.Text;
            show();
        }
    }
}
