/*
 * Lists tjwz rows for a logged-in admin, 35 per page, filtered on the sh value chosen with two
 * radio buttons. Label2 holds the 1-based current page and Label1 the page count between
 * postbacks. Every pager or filter handler first sets Label2 and then calls show. show rebuilds
 * the query, pages the whole result in memory, rebinds DataList1 and enables only the links that
 * fit the current page.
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

namespace Site.admin
{
    public class ReviewListPage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected WebUserControl1 left1;
        protected HyperLink HyperLink1;
        protected RadioButton RadioButton1;
        protected RadioButton RadioButton2;
        protected DataList DataList1;
        protected Label Label1;
        protected Label Label2;
        protected LinkButton LinkButton1;
        protected LinkButton LinkButton2;
        protected LinkButton LinkButton3;
        protected LinkButton LinkButton4;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the script is written here, and show is not called, so DataList1 stays unbound.
            if (Session["admin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    //初始化显示
                    Label2.Text = "1";
                    show();
                }
            }
        }
        private void show()
        {
            string sql;
            int curindex;
            // RadioButton1 selects sh 'yes'. Any other state, including neither button checked,
            // selects 'no'.
            if (RadioButton1.Checked == true)
            {
                ViewState["sh"] = "yes";
                sql = "select * from tjwz where sh='" + ViewState["sh"].ToString() + "' order by id desc";
            }
            else
            {
                ViewState["sh"] = "no";
                sql = "select * from tjwz where sh='" + ViewState["sh"].ToString() + "' order by id desc";
            }
            curindex = System.Convert.ToInt32(Label2.Text);
            ////获得要显示的数据
            DataAccess zj = new DataAccess();
            DataSet ds = zj.getdataset(sql);
            PagedDataSource ps = new PagedDataSource();
            // PagedDataSource slices the full DataView, so every matching row is read on each call
            // and only one page is bound.
            ps.DataSource = ds.Tables[0].DefaultView;
            ps.AllowPaging = true;

            ps.PageSize = 35;
            // Label2 is 1-based and CurrentPageIndex is 0-based, so page 3 becomes index 2.
            ps.CurrentPageIndex = curindex - 1;

            LinkButton1.Enabled = true;
            LinkButton2.Enabled = true;
            LinkButton3.Enabled = true;
            LinkButton4.Enabled = true;
            // With 80 rows PageCount is 3 (35 + 35 + 10). Page 1 disables first and previous, and
            // page 3 disables next and last. With a single page all four links end up disabled.
            if (curindex == 1)
            {
                LinkButton1.Enabled = false;
                LinkButton2.Enabled = false;
            }
            if (curindex == ps.PageCount)
            {
                LinkButton3.Enabled = false;
                LinkButton4.Enabled = false;
            }
            // Kept here so LinkButton4 can jump to the last page without querying again.
            Label1.Text = ps.PageCount.ToString();
            DataList1.DataSource = ps;
            DataList1.DataBind();
            zj.close();
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Label2.Text = "1";
            show();
        }

        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // show disables this link on page 1, so through the page the number never goes below
            // 1.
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
            // Copies the page count from the last show call, which is the number of the last page.
            Label2.Text = Label1.Text;
            show();
        }

        /// <summary>
        /// Switching the filter returns to page 1, since the other filter may have fewer pages than
        /// the current number.
        /// </summary>
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            //初始化显示
            Label2.Text = "1";
            show();

        }

        /// <summary>
        /// Same reset as RadioButton2, so either radio button change starts from page 1.
        /// </summary>
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            //初始化显示
            Label2.Text = "1";
            show();

        }
    }
}
