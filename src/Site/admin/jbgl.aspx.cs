/*
 * Admin list page that shows the rows of the jb table, highest id first, 15 to a page in
 * DataList1. Label2 holds the current 1-based page number and Label1 the page count. Each of the
 * four link buttons sets Label2 and calls show, which queries the whole table again and rebinds
 * the list.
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
    public partial class PagedListPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the "admin" session value the login script is sent and Response.End stops
            // the request.
            if (Session["admin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
                Response.End();
            }
            else
            {
                // Later requests change the page only through the link handlers, which read and
                // update Label2.
                if (!this.Page.IsPostBack)
                {
                    Label2.Text = "1";
                    show();
                }
            }

        }

        private void show()
        {
            int pagey = Convert.ToInt32(Label2.Text);
            DataAccess conn = new DataAccess();
            DataSet ds = conn.getdataset("select * from jb order by id desc");

            //分页
            PagedDataSource page = new PagedDataSource();
            page.DataSource = ds.Tables[0].DefaultView;
            page.AllowPaging = true;
            page.PageSize = 15;
            // For example, 40 rows at 15 per page give a PageCount of 3, and page 3 (index 2)
            // shows rows 31 to 40.
            page.CurrentPageIndex = pagey - 1;

            LinkButton1.Enabled = true;
            LinkButton2.Enabled = true;
            LinkButton3.Enabled = true;
            LinkButton4.Enabled = true;
            

            if (pagey == 1)//如果是首页，那么首页和上一页则失效。
            {
                LinkButton1.Enabled = false;
                LinkButton2.Enabled = false;
               
            }
            // A single page matches both checks, so all four links are disabled.
            if (pagey == page.PageCount)//如果是尾页，那么尾页和下一页则失效
            {
                LinkButton3.Enabled = false;
                LinkButton4.Enabled = false;
                
            }

          

            Label1.Text = page.PageCount.ToString(); 

            DataList1.DataSource = page;
            // Keying items on id lets item events look up a row's id through DataKeys.
            DataList1.DataKeyField = "id";
            DataList1.DataBind();
            // The DataSet holds its rows without the connection, so it can be closed once binding
            // is done.
            conn.close();
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Label2.Text = "1"; //首页 
            show();
        }
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // Previous is disabled on page 1, so through the page this never produces 0.
            Label2.Text = Convert.ToString(Convert.ToInt32(Label2.Text) - 1); //上一页
            show();
        }
        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            Label2.Text = Convert.ToString(Convert.ToInt32(Label2.Text) + 1); //下一页
            show();
        }
        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            // Last page takes its number from the count that show wrote into Label1.
            Label2.Text = Label1.Text; //尾页
            show();
        }
    }
}
