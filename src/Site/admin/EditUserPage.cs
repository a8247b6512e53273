/*
 * Admin editor for one userlog row chosen by the id query value: it shows the row's fields, saves
 * changes and deletes the row. Every handler reads the id from the query string again instead of
 * keeping it, so postbacks rely on the page URL still carrying it. The vip and sd columns hold the
 * strings yes and no, shown in CheckBox1 and CheckBox2.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Portal;
namespace Site.admin
{
    public class EditUserPage : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected CheckBox CheckBox2;
        protected TextBox TextBox2;
        protected CheckBox CheckBox1;
        protected TextBox TextBox5;
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected Button Button1;
        protected Button Button2;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["admin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
                // Response.End stops the request here, so neither show nor the button handlers run
                // without an admin session.
                Response.End();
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
            // A missing id converts to 0 and matches no row; a non-numeric id throws.
            OleDbDataReader dr = db.GetdataReader("select * from userlog where id=" + Convert.ToInt32(Request["id"]));
            if (dr.Read() == true)
            {
                TextBox1.Text = dr["username"].ToString();
                TextBox2.Text = dr["userpwd"].ToString();
                TextBox5.Text = dr["email"].ToString();
                TextBox3.Text = dr["jianjie"].ToString();
                TextBox4.Text = dr["beizhu"].ToString();
                // Any value other than exactly yes, including an empty or database-null column,
                // leaves the box unchecked.
                if (dr["vip"].ToString() == "yes")
                {
                    CheckBox1.Checked = true;
                }
                else { CheckBox1.Checked = false; }
                if (dr["sd"].ToString() == "yes")
                {
                    CheckBox2.Checked = true;
                }
                else { CheckBox2.Checked = false; }
            }
            dr.Close(); db.close();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string vip, sd;
            // The checkboxes are turned back into the same yes/no strings that show reads.
            if (CheckBox1.Checked == true)
            { vip = "yes"; }
            else { vip = "no"; }
            if (CheckBox2.Checked == true)
            { sd = "yes"; }
            else { sd = "no"; }
            // Text fields have their quotes doubled for their SQL literals. vip and sd can only be
            // yes or no and the id is an int, so those are inserted unchanged.
            DataAccess db = new DataAccess(); int a = db.Gettj("update userlog set username='" + TextBox1.Text.Replace("'", "''") + "'," +
         "userpwd='" + TextBox2.Text.Replace("'", "''") + "',email='" + TextBox5.Text.Replace("'", "''") + "',jianjie='" + TextBox3.Text.Replace("'", "''") + "',beizhu='" + TextBox4.Text.Replace("'", "''")
         + "',vip='" + vip + "',sd='" + sd + "' where id=" + Convert.ToInt32(Request["id"]) + "");
            // A count of zero, for example when no row has that id, writes nothing.
            if (a > 0)
            { Response.Write("<script language='javascript'>alert('更新成功');window.close();</script>"); }
            db.close();
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Deletes by the same query-string id that show used.
            DataAccess db = new DataAccess(); int a = db.Gettj("delete from userlog where id =" + Convert.ToInt32(Request["id"]));
            if (a > 0)
            {
                Response.Write("<script language='javascript'>alert('删除成功');window.close();</script>");
            }
            db.close();
        }
    }
}
