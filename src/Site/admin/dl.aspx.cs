/*
 * Signs an administrator in: the first GET shows a random code in Label1, and Button1 checks the
 * typed code before looking up the name and password in logadmin. A match puts the name in
 * Session["admin"], which lbtj.aspx requires, and sends the browser to adminmain.aspx.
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
    public class AdminLoginPage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected Label Label1;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                labshow();
            }
        }
        private void labshow()
        {
            // Next's upper bound is exclusive, so the code runs from 1111 to 9998; it is made only
            // on the first GET and kept across postbacks in the label's view state.
            Random myrd = new Random();
            Label1.Text = Convert.ToString(myrd.Next(1111, 9999));
        
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (TextBox3.Text == Label1.Text)
            { 
            DataAccess mydb = new DataAccess();
            // The name has its quotes removed and is trimmed, while the password has its quotes
            // doubled; when no row matches, nothing is written back to the page.
            System.Data.OleDb.OleDbDataReader mydr = mydb.GetdataReader("select * from logadmin where name='" + TextBox1.Text.Replace("'", "").Trim() + "' and password='" + TextBox2.Text.Replace("'", "''") + "'");
            if (mydr.Read())
            {
                Session["admin"] = mydr["name"].ToString();
                Response.Write("<script language='javascript'>alert('登录成功');window.location.href='adminmain.aspx';</script>");
            }
            mydr.Close();
            mydb.close();
            }
            else
            {
                Response.Write("<script language='javascript'>alert('验证码错误');</script>");
            }
        }
    }
}
