/*
 * Changes the password of the admin named in Session["admin"]. Button1 first checks that TextBox1
 * matches the stored password in logadmin for that name, then writes TextBox2 as the new password.
 * A failed check answers with an alert and a reload of mimaxg.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Portal;


namespace Site.admin
{
    public class mimaxg : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected WebUserControl1 left1;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox2;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox3;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected CompareValidator CompareValidator1;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["admin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");

            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataAccess db = new DataAccess();
            // The name comes from the session, not from the form, so only the logged-in admin's
            // row can match.
            System.Data.OleDb.OleDbDataReader dr = db.GetdataReader("select * from logadmin where name='" + Session["admin"].ToString().Replace("'", "''") + "' and password='" + TextBox1.Text.Replace("'", "''") + "'");
            if (dr.Read())
            {
                // The reader is closed in both branches before anything else runs on db.
                dr.Close();
                int result = db.Gettj("update logadmin set [password]='" + TextBox2.Text.Replace("'", "''") + "' where name='" + Session["admin"].ToString().Replace("'", "''") + "'");
                // If the update changes no row, no message is written and the page simply
                // re-renders.
                if (result > 0)
                {
                    Response.Write("<script language='javascript'>alert('更新成功');window.location.href='mimaxg.aspx';</script>");
                }
            }
            else
            {
                dr.Close();
                Response.Write("<script language='javascript'>alert('更新失败');window.location.href='mimaxg.aspx';</script>");
            }
            db.close();
        }
    }
}
