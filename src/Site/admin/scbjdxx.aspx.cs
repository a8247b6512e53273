/*
 * Forwards an id typed by the admin to other pages: Button1 redirects to shanchu.aspx with bs=del
 * and Button2 to xxxg.aspx with bs=edit, both adding tid=1. The page itself reads and writes no
 * data.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace Site.admin
{
    public class MessageActions : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected WebUserControl1 left1;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Button Button1;
        protected TextBox TextBox2;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["admin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
            }
        }
     
        //删除
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Only surrounding spaces are removed; the text becomes the id parameter unchanged, so
            // an empty box sends an empty id.
            Response.Redirect("shanchu.aspx?id=" + TextBox1.Text.Trim() + "&bs=del&tid=1");
        }
        //修改
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("xxxg.aspx?id=" + TextBox2.Text.Trim() + "&bs=edit&tid=1");
        }
 }
}
