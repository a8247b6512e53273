/*
 * Admin list of all userlog rows, newest first, twenty per page, with first, previous, next and
 * last links. Paging state lives in two labels: Label2 holds the one-based current page and Label1
 * the page count from the last show. Every handler sets Label2 and calls show, which queries the
 * whole table again and lets PagedDataSource pick out the page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Portal;

namespace Site.admin
{
    public class UserLogListPage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected WebUserControl1 left1;
        protected DataList DataList1;
        protected Label Label1;
        protected Label Label2;
        protected LinkButton LinkButton1;
        protected LinkButton LinkButton2;
        protected LinkButton LinkButton3;
        protected LinkButton LinkButton4;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["admin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    Label2.Text = "1"; show();
                }
            }
        }
        private void show()
        {
            string px = "select * from userlog order by id desc";
            // The one-based number in Label2 becomes the zero-based CurrentPageIndex below.
            int start = Convert.ToInt32(Label2.Text);
            DataAccess db = new DataAccess(); DataSet ds = db.getdataset(px);
            PagedDataSource maxpx = new PagedDataSource();
            maxpx.DataSource = ds.Tables[0].DefaultView;
            maxpx.AllowPaging = true;
            // For example, 45 rows at 20 per page give a PageCount of 3, and the last page shows 5
            // rows.
            maxpx.PageSize = 20;
            maxpx.CurrentPageIndex = start - 1;
            // Enabled again before the checks, so links disabled on an earlier page don't stay
            // off.
            LinkButton1.Enabled = true;
            LinkButton2.Enabled = true;
            LinkButton3.Enabled = true;
            LinkButton4.Enabled = true;
            // Page 1 disables first and previous, and page PageCount disables next and last; with
            // a single page all four are disabled.
            if (start == 1)
            {
                LinkButton1.Enabled = false;
                LinkButton2.Enabled = false;
            }
            if (start == maxpx.PageCount)
            {
                LinkButton3.Enabled = false;
                LinkButton4.Enabled = false;
            }
            Label1.Text = maxpx.PageCount.ToString();
            DataList1.DataSource = maxpx; DataList1.DataBind(); db.close();
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Label2.Text = "1"; show();
        }
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // show disables previous on page 1, so this handler can't be reached from there
            // through the link.
            Label2.Text = Convert.ToString(Convert.ToInt32(Label2.Text) - 1);
            show();
        }
        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            Label2.Text = Convert.ToString(Convert.ToInt32(Label2.Text) + 1);
            show();
        }
        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            // Uses the page count that the previous show call wrote into Label1.
            Label2.Text = Label1.Text; show();
        }
    }
}
