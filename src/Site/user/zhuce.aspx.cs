/*
 * Registers a new user in userlog after a check code and server-side validation. On first load
 * labshow puts a random code in Label1. On submit TextBox5 must equal that code, and then
 * Page.IsValid must hold, which includes CustomValidator1 rejecting a user name already in
 * userlog. A successful insert sets vip and sd to 'no', reads the row back and puts its username
 * in Session["useradmin"], so the new user is logged in.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using Portal;
namespace Site.user
{
    public class zhuce : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected CustomValidator CustomValidator1;
        protected TextBox TextBox2;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox3;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected CompareValidator CompareValidator1;
        protected TextBox TextBox4;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox TextBox5;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected Label Label1;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Runs only on first load, so the code stays the same across postbacks through
                // view state.
                labshow();
            }
        }
        private void labshow()
        {
            Random ran = new Random();
            // The upper bound is exclusive, so codes run from 1111 to 9998.
            Label1.Text = Convert.ToString(ran.Next(1111, 9999));
        }
        //转义SQL字符串中的单引号
        private static string sqlstr(string value)
        {
            // Null maps to an empty string, and each ' becomes ''.
            if (value == null)
            {
                return "";
            }
            return value.Replace("'", "''");
        }

        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            DataAccess db = new DataAccess();
            OleDbDataReader dr = db.GetdataReader("select * from userlog where username='" + sqlstr(TextBox1.Text) + "'");
            // Any existing row with the same name fails the validator, and no row passes it.
            // ASP.NET runs this during validation before Button1_Click, so Page.IsValid there
            // already reflects it.
            if (dr.Read())
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = true;
            }
            dr.Close();
            db.close();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (TextBox5.Text == Label1.Text)
            {
                // This is checked only after the code matches, so a wrong code alerts failure
                // whatever the fields hold.
                if (Page.IsValid == true)
                {
                    DataAccess db = new DataAccess();
                    // Every new account starts with vip and sd set to 'no'.
                    int i = db.Gettj("insert into userlog(username,userpwd,email,vip,sd) values('" + sqlstr(TextBox1.Text) + "','" + sqlstr(TextBox2.Text) + "','" + sqlstr(TextBox4.Text) + "','no','no')");
                    if (i > 0)
                    {
                        // Reads the row back by name so the session holds the stored username.
                        OleDbDataReader dr = db.GetdataReader("select * from userlog where username='" + sqlstr(TextBox1.Text) + "'");
                        if (dr.Read())
                        {
                            Session["useradmin"] = dr["username"].ToString();
                        }
                        dr.Close();
                        Response.Write("<script language='javascript'>alert('注册成功');window.location.href='index.htm';</script>");
                    }
                    else
                    {
                        // A zero row count alerts failure and then navigates to index.htm.
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('注册失败');window.location.href='index.htm';</script>");
                    }
                    db.close();
                }
            }
            else
            {
                // A wrong code only alerts, and Label1 keeps the same code on the redisplayed
                // page.
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('注册失败');</script>");
            }
        }
    }
}
