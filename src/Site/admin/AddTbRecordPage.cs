/*
 * Admin page that lists every row of the tb table and adds a new row whose title is 'yes'.
 * Page_Load checks the admin session first, and only a first load that has the session binds the
 * list.
 */
using System;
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
    public class AddTbRecordPage : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected WebUserControl1 left1;
        protected DataList DataList1;
        protected Button Button1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["admin"] == null)
            {
                // The script sends the top-level window to dl.aspx, which takes the whole frameset
                // away from this page.
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    show();
                }
            }
        }
        private void show()
        {
            DataAccess db = new DataAccess();
            DataList1.DataSource = db.getdataset("select * from tb"); DataList1.DataBind();
            db.close();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The inserted row always has the fixed title 'yes'. On success the browser is sent to
            // tsxxxg.aspx.
            DataAccess db = new DataAccess(); int a = db.Gettj("insert into tb(title) values('yes')");
            if (a > 0)
            {
                Response.Write("<script language='javascript'>alert('添加成功');window.location.href='tsxxxg.aspx';</script>");
            }
            db.close();
        }
    }
}
