/*
 * Shared admin control that stops any request without Session["admin"]: a script sends the top
 * window to dl.aspx and Response.End ends output. Button1 clears that session key and redirects to
 * dl.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Site.admin {
    public partial class WebUserControl1 : System.Web.UI.UserControl {
        protected void Page_Load(object sender, EventArgs e) {
            if (Session["admin"] == null) {

                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
                Response.End();

            } 
        }

        protected void Button1_Click(object sender, EventArgs e) {
            Session["admin"] = null;
            Response.Redirect("dl.aspx");
        }
}
}
