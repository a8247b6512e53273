/*
 * Adds categories for an administrator signed in through dl.aspx. Button1 inserts a top-level name
 * into dlei, and Button2 inserts a sub-category into xlei, tagged with the value picked in
 * DropDownList1; both handlers then reload the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Portal;

namespace Site.admin
{
    public class CategoryManagePage : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected Button Button1;
        protected TextBox TextBox2;
        protected DropDownList DropDownList1;
        protected AccessDataSource AccessDataSource1;
        protected Button Button2;
        protected GridView GridView1;
        protected AccessDataSource AccessDataSource2;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null passes
        /// through unchanged.
        /// </summary>
        private static string sqlstr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.End stops the request here, so the click handlers never run without
            // Session["admin"].
            if(Session["admin"]==null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
                Response.End();
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataAccess mydb = new DataAccess();
            mydb.Gettj("insert into dlei(dalei) values('"+sqlstr(TextBox1.Text)+"')");
            Response.Write("ok");
            // Passing false keeps the request running, so mydb.close() below still executes.
            Response.Redirect("lbtj.aspx", false);
            mydb.close();
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            DataAccess mydb = new DataAccess();
            mydb.Gettj("insert into xlei(xiaolei,biaoshi) values('" + sqlstr(TextBox2.Text) + "','" + sqlstr(DropDownList1.SelectedValue) + "')");
            Response.Write("ok");
            Response.Redirect("lbtj.aspx", false);
            mydb.close();

        }
    }
}
