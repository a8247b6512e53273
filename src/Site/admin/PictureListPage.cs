/*
 * Admin page that lists every jyxxb row whose img column isn't ggad, newest id first, in a
 * DataList. The session check runs first, and only a first load with an admin session binds the
 * list.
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
    public class PictureListPage : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected WebUserControl1 left1;
        protected DataList DataList1;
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
                    show();
                }
            }
        }
        private void show()
        {
            DataAccess db = new DataAccess();
            // Rows whose img is null are left out as well as those equal to ggad, because a SQL
            // comparison with null is never true.
            DataSet ds = db.getdataset("select * from jyxxb where img<>'ggad' order by id desc");
            DataList1.DataSource = ds; DataList1.DataBind();
            db.close();
        }
    }
}
