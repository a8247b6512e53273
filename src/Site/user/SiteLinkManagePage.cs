/*
 * Lists the tjwz rows stored under the logged-in user's useradmin session value and offers a
 * logout button. The session value is shown in Label1 and also serves, with its quotes doubled, as
 * the biaoshi filter. Clearing it in Button1_Click ends access to the pages that check it.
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
using Portal;
namespace Site.user
{
    public class SiteLinkManagePage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Label1;
        protected DataList DataList1;
        protected Button Button1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["useradmin"] == null)
            {
                // No Response.End follows, so the page still renders, but the label and list stay
                // empty.
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='../delu.aspx';</script>");
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    Label1.Text = Session["useradmin"].ToString(); show();
                }
            }
        }
        private void show()
        {
            DataAccess db = new DataAccess();
            // Doubling quotes keeps a name that contains an apostrophe inside its literal; a'b,
            // for example, is written as a''b.
            DataSet ds = db.getdataset("select * from tjwz where biaoshi='" + Session["useradmin"].ToString().Replace("'", "''") + "'");
            DataList1.DataSource = ds; DataList1.DataBind();
            db.close();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The button posts back, so Page_Load runs first with the session still set, and this
            // handler then clears it.
            Session["useradmin"] = null;
            Response.Write("<script language='javascript'>alert('退出成功');top.location.href='../index.htm';</script>");
        }
    }
}
