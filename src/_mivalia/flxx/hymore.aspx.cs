/*
 * Lists approved tjwz entries of one leib category, 27 per page, with first, previous, next and
 * last links. The category comes from the lei query parameter on the first load and is kept in
 * ViewState. Label2 holds the current page number and Label1 the page count. Every link handler
 * changes Label2 and calls show, which re-queries the table and rebinds DataList3.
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


namespace _mivalia.flxx
{
    public class hymore : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TopBarControl top1;
        protected DataList DataList2;
        protected DataList DataList1;
        protected Label Label3;
        protected DataList DataList3;
        protected Label Label1;
        protected Label Label2;
        protected LinkButton LinkButton1;
        protected LinkButton LinkButton2;
        protected LinkButton LinkButton3;
        protected LinkButton LinkButton4;
        protected FooterControl foot1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // A missing lei becomes an empty string, so the filter then matches only rows
                // whose leib is empty.
                ViewState["lei"] =Request["lei"] ?? "";
                Label3.Text = Server.HtmlEncode(ViewState["lei"].ToString());
                Label2.Text = "1";
                infoshow();
                show();
            }
        }
        private void infoshow()
        {
            DataAccess db = new DataAccess();
            this.DataList1.DataSource = db.getdataset("select * from tl");
            // DataKeyField names the column used as each item's key.
            DataList1.DataKeyField = "leib";
            DataList1.DataBind();
            this.DataList2.DataSource = db.getdataset("select * from city");
            DataList2.DataKeyField = "city";
            DataList2.DataBind();
            db.close();

        }
        private void show()
        {
            string strsql = "select * from tjwz where sh='yes' and leib='" + ViewState["lei"].ToString().Replace("'", "''") + "' ";
            int PageIndex=Convert.ToInt32(Label2.Text);
            
            DataAccess db = new DataAccess();
            DataSet ds = db.getdataset(strsql);
            PagedDataSource page = new System.Web.UI.WebControls.PagedDataSource();
            page.DataSource = ds.Tables[0].DefaultView;
            page.AllowPaging = true;
            page.PageSize = 27; //其个数为该页DataList的“列数”乘以“行数”
            // Label2 is one-based while CurrentPageIndex is zero-based.
            page.CurrentPageIndex = PageIndex - 1;
            LinkButton1.Enabled = true;
            LinkButton2.Enabled = true;
            LinkButton3.Enabled = true;
            LinkButton4.Enabled = true;
            // E.g. with 60 rows PageCount is 3 (27, 27, 6): page 1 disables first and previous,
            // page 3 disables next and last, and with 1 to 27 rows the single page disables all
            // four.
            if (PageIndex == 1)
            {
                LinkButton1.Enabled = false;
                LinkButton2.Enabled = false;
            }
            if (PageIndex == page.PageCount)
            {
                LinkButton3.Enabled = false;
                LinkButton4.Enabled = false;
            }

            // Label1 keeps the count so the last link can jump to it.
            Label1.Text = page.PageCount.ToString();
            this.DataList3.DataSource = page;
            DataList3.DataBind();
             db.close();
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Label2.Text = "1";
            show();
        }
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // Previous and next rely on the links disabled at the ends to keep Label2 between 1
            // and the page count.
            Label2.Text = System.Convert.ToString(System.Convert.ToInt32(Label2.Text) - 1);
            show();
        }
        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            Label2.Text = System.Convert.ToString(System.Convert.ToInt32(Label2.Text) + 1);
            show();
        }
        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            Label2.Text = Label1.Text;
            show();
        }
    }
}
