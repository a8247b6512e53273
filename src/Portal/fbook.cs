/*
 * Lists approved user entries from the book table fifteen per page, with first, previous, next and
 * last links. The current page number is kept in Label2's text and the page count in Label1's, and
 * the labels carry both across postbacks. Each link handler changes Label2 and calls show, which
 * reloads every row and lets PagedDataSource cut out the wanted page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Portal
{
    public class fbook : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DataList DataList1;
        protected Label Label1;
        protected Label Label2;
        protected LinkButton LinkButton1;
        protected LinkButton LinkButton2;
        protected LinkButton LinkButton3;
        protected LinkButton LinkButton4;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Label2.Text = "1"; show();
            }
        }
        private void show()
        {
            // Label2 holds a one-based page number, and PagedDataSource needs a zero-based index,
            // so start - 1 is used below.
            int start = Convert.ToInt32(Label2.Text);
            DataAccess db = new DataAccess(); DataSet ds = db.getdataset("select * from book where sh='yes' " +
                "and biaoshi='user' and biaoshi2='user' order by id desc"); PagedDataSource px = new PagedDataSource();
            px.DataSource = ds.Tables[0].DefaultView; px.AllowPaging = true;
            px.PageSize = 15; px.CurrentPageIndex = start - 1;
            // All four links are enabled again first, so a page in the middle doesn't keep links
            // that an earlier call disabled.
            LinkButton1.Enabled = true; LinkButton2.Enabled = true;
            LinkButton3.Enabled = true; LinkButton4.Enabled = true;
            // Page 1 disables first and previous, and the last page disables next and last. With
            // only one page both tests hold and all four links are off. For example, 40 rows give
            // a PageCount of 3, so next and last are disabled when Label2 reads 3.
            if (start == 1)
            { LinkButton1.Enabled = false; LinkButton2.Enabled = false; }
            if (start == px.PageCount)
            { LinkButton3.Enabled = false; LinkButton4.Enabled = false; }
            Label1.Text = px.PageCount.ToString();
            DataList1.DataSource = px; DataList1.DataBind(); db.close();
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Label2.Text = "1"; show();
        }
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // show disables the previous link on page 1, so this link can't take the number down
            // to 0.
            Label2.Text = Convert.ToString(Convert.ToInt32(Label2.Text) - 1); show();
        }
        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            Label2.Text = Convert.ToString(Convert.ToInt32(Label2.Text) + 1); show();
        }
        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            // Goes to the last page by copying the page count that the last show call wrote into
            // Label1.
            Label2.Text = Label1.Text; show();
        }
    }
}
