/*
 * Lets a logged-in user edit or delete one of their tjwz link records, chosen by the id query
 * value. On first load, typ=edit fills the form and puts a check number in Label2; any other typ
 * deletes the record at once and redirects to wztjgl.aspx. Every query filters by both id and a
 * biaoshi equal to the session's useradmin value, so these queries only touch rows whose biaoshi
 * matches that value. Saving requires the agreement checkbox and a matching typed check number,
 * and it sets sh to no.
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
namespace Site.user
{
    public class EditSiteLinkPage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Label1;
        protected TextBox TextBox2;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox3;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected DropDownList DropDownList1;
        protected DropDownList DropDownList2;
        protected TextBox TextBox1;
        protected TextBox TextBox4;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected Label Label2;
        protected Button Button1;
        protected CheckBox CheckBox1;
        protected Button Button2;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["useradmin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='../delu.aspx';</script>");
                // Response.End stops the request, so no load or button logic runs without the
                // session.
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    if (Request["typ"] == "edit") { Label1.Text = Session["useradmin"].ToString(); show(); labshow(); }
                    else
                    {
                        // Any typ other than edit comes here, including a missing one, so opening
                        // the page without typ=edit deletes the record.
                        delshow();
                    }
                }
            }
        }
        private void labshow()
        {
            Random ran = new Random();
            // Next excludes its upper bound, giving 1111 to 9998. The label keeps the number in
            // view state across the postback in which Button1_Click compares it.
            Label2.Text = Convert.ToString(ran.Next(1111, 9999));
        }
        private void show()
        {
            DataAccess db = new DataAccess();
            // OleDb binds ? placeholders by position, so the parameter's name plays no part in
            // matching. The id is placed in the text as an int.
            OleDbCommand cmd = new OleDbCommand("select * from tjwz where id=" + Convert.ToInt32(Request["id"]) + " and biaoshi=?", db.con);
            cmd.Parameters.AddWithValue("@biaoshi", Session["useradmin"].ToString());
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                TextBox2.Text = dr["title"].ToString();
                TextBox3.Text = dr["strurl"].ToString();
                TextBox1.Text = dr["jianjie"].ToString();
                DropDownList1.SelectedItem.Text = dr["leib"].ToString();
                DropDownList2.SelectedItem.Text = dr["dizhi"].ToString();
            }
            dr.Close(); db.close();
        }
        private void delshow()
        {
            DataAccess db = new DataAccess();
            // Uses the same id and biaoshi filter as show, so a row stored under another biaoshi
            // leaves the count at zero and the failure alert appears.
            OleDbCommand cmd = new OleDbCommand("delete from tjwz where id=" + Convert.ToInt32(Request["id"]) + " and biaoshi=?", db.con);
            cmd.Parameters.AddWithValue("@biaoshi", Session["useradmin"].ToString());
            int a = cmd.ExecuteNonQuery();
            if (a > 0)
            {
                Response.Write("<script language='javascript'>alert('删除成功');window.location.href='wztjgl.aspx';</script>");
            }
            else
            {
                Response.Write("<script language='javascript'>alert('删除失败');window.location.href='wztjgl.aspx';</script>");
            }
            db.close();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The agreement box is checked before the code, so an unchecked box gives its own
            // alert even when the code is also wrong.
            if (CheckBox1.Checked == true)
            {
                // Trim allows spaces around the typed code; the comparison with Label2's text is
                // otherwise exact.
                if (TextBox4.Text.Trim() == Label2.Text)
                {
                    // Text fields and selected values have their quotes doubled, and every edit
                    // sets sh to no.
                    DataAccess db = new DataAccess(); OleDbCommand cmd = new OleDbCommand("update tjwz set title='" + TextBox2.Text.Replace("'", "''") + "',strurl='" + TextBox3.Text.Replace("'", "''") + "',leib='"
                        + DropDownList1.SelectedValue.Replace("'", "''") + "',dizhi='" + DropDownList2.SelectedValue.Replace("'", "''") + "',jianjie='" + TextBox1.Text.Replace("'", "''") + "',sh='no' where id="
                        + Convert.ToInt32(Request["id"]) + " and biaoshi=?", db.con);
                    // The statement has a single ?, the biaoshi in the where clause, so this one
                    // positional parameter fills it.
                    cmd.Parameters.AddWithValue("@biaoshi", Session["useradmin"].ToString());
                    int a = cmd.ExecuteNonQuery();
                    if (a > 0)
                    {
                        Response.Write("<script language='javascript'>alert('更新成功');window.location.href='wztjgl.aspx';</script>");
                    }
                    else
                    {
                        Response.Write("<script language='javascript'>alert('更新失败');window.location.href='wztjgl.aspx';</script>");
                    }
                    db.close();
                }
                else
                {
                    // Scripts registered with the same type and the key tc are emitted only once
                    // per response.
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('验证码错误');</script>");
                }
            }
            else
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('请阅读协议');</script>");
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Once useradmin is cleared, the next request to any page that checks it takes the
            // timeout branch.
            Session["useradmin"] = null;
            Response.Write("<script language='javascript'>alert('退出成功');top.location.href='../index.htm';</script>");
        }
    }
}
