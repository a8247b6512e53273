/*
 * Edits the profile of the user named in Session["useradmin"]. The first load copies that user's
 * userlog row into the text boxes and sex radio buttons. Button1 writes them back, and when
 * TextBox2 holds the old password it also checks it and sets TextBox4 as the new one. Every save
 * first sets sh='no' on the user's jyxxb rows whose biaoshi equals the username. DropDownList1
 * copies a city choice into TextBox13, and Button2 logs out.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Portal;


namespace Site.user
{
    public class usermain : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected TextBox TextBox5;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox TextBox13;
        protected DropDownList DropDownList1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox6;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox TextBox7;
        protected TextBox TextBox8;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RadioButton RadioButton1;
        protected RadioButton RadioButton2;
        protected TextBox TextBox9;
        protected TextBox TextBox10;
        protected TextBox TextBox11;
        protected TextBox TextBox12;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["useradmin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='../delu.aspx';</script>");
                // Response.End matters here: Button1_Click calls Session["useradmin"].ToString()
                // and would fail on a null session.
                Response.End();
            }
            else if (!this.IsPostBack)
            {
                showinfo();
            }
        }
        private void showinfo()
        {
            DataAccess db = new DataAccess();
            // If no row matches, every field stays empty.
            System.Data.OleDb.OleDbDataReader dr = db.GetdataReader("select * from userlog where username='" + Session["useradmin"].ToString().Replace("'", "''") + "'");
            if (dr.Read())
            {
               TextBox1.Text= dr["username"].ToString();
               TextBox5.Text = dr["email"].ToString();
               TextBox13.Text = dr["city"].ToString();
               TextBox6.Text = dr["address"].ToString();
               TextBox7.Text = dr["jianjie"].ToString();
               TextBox8.Text = dr["name"].ToString();
               // Only the exact value 男 selects RadioButton1; anything else, including an empty
               // column, selects RadioButton2.
               if (dr["sex"].ToString() == "男")
               {
                   RadioButton1.Checked = true;
                   RadioButton2.Checked = false;
               }
               else
               {
                   RadioButton1.Checked = false;
                   RadioButton2.Checked = true;
               }
               TextBox9.Text = dr["tel"].ToString();
               TextBox10.Text = dr["shouj"].ToString();
               TextBox11.Text = dr["qq"].ToString();
               TextBox12.Text = dr["msn"].ToString();
            }
            dr.Close();
            db.close();

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string strsex;
            // The two stored values match the one showinfo compares against, so a save followed by
            // a reload shows the same choice.
            if (RadioButton1.Checked == true)
            {
                strsex = "男";
            }
            else
            {
                strsex = "女";
            }
            // The username is quote-doubled once here and reused in every statement below.
            string user = Session["useradmin"].ToString().Replace("'", "''");
            // A non-empty TextBox2 means a password change: the old password must match the stored
            // userpwd before anything is written.
            if (TextBox2.Text != "")
            {
                DataAccess db = new DataAccess();
                System.Data.OleDb.OleDbDataReader dr = db.GetdataReader("select * from userlog where username='" + user + "' and userpwd='" + TextBox2.Text.Replace("'", "''") + "'");
                if (dr.Read())
                {
                    dr.Close();
                    // Both new entries must be equal and non-empty, e.g. abc and abc pass, while
                    // abc and abd or two empty boxes fail.
                    if (TextBox3.Text == TextBox4.Text && TextBox3.Text!="" && TextBox4.Text!="")
                    {
                        // This runs before the profile update and regardless of its result.
                        db.Gettj("update jyxxb set sh='no' where biaoshi='" + user + "'");
                        // TextBox1 is never written back, so the username column stays as it is.
                        int result = db.Gettj("update userlog set userpwd='" + TextBox4.Text.Replace("'", "''") + "',email='" + TextBox5.Text.Replace("'", "''") + "',city='" + TextBox13.Text.Replace("'", "''") + "',address='" + TextBox6.Text.Replace("'", "''") + "',jianjie='" + TextBox7.Text.Replace("'", "''") + "',name='" + TextBox8.Text.Replace("'", "''") + "',sex='" + strsex + "',tel='" + TextBox9.Text.Replace("'", "''") + "',shouj='" + TextBox10.Text.Replace("'", "''") + "',qq='" + TextBox11.Text.Replace("'", "''") + "',msn='" + TextBox12.Text.Replace("'", "''") + "' where username='" + user + "'");
                        if (result > 0)
                        {
                            Response.Write("<script language='javascript'>alert('更新成功');window.location.href='usermain.aspx';</script>");
                        }
                        else
                        {
                            // Success reloads through Response.Write, while failure registers the
                            // alert into the re-rendered page so the entered values remain.
                            this.ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('更新失败');</script>");
                        }
                    }
                    else
                    {
                        // This alert covers both a mismatch and empty new entries.
                        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('新密码两次输入不一致/或密码为空');</script>");
                    }
                }
                else
                {
                    dr.Close();
                    this.ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('原密码错误');</script>");
                }
                // The one db instance serves both the check and the updates and is closed once
                // here.
                db.close();
            }
            else
            {
                // Without an old password the same update runs minus the userpwd column.
                DataAccess db = new DataAccess();
                db.Gettj("update jyxxb set sh='no' where biaoshi='" + user + "'");
                int result = db.Gettj("update userlog set email='" + TextBox5.Text.Replace("'", "''") + "',city='" + TextBox13.Text.Replace("'", "''") + "',address='" + TextBox6.Text.Replace("'", "''") + "',jianjie='" + TextBox7.Text.Replace("'", "''") + "',name='" + TextBox8.Text.Replace("'", "''") + "',sex='" + strsex + "',tel='" + TextBox9.Text.Replace("'", "''") + "',shouj='" + TextBox10.Text.Replace("'", "''") + "',qq='" + TextBox11.Text.Replace("'", "''") + "',msn='" + TextBox12.Text.Replace("'", "''") + "' where username='" + user + "'");
                if (result > 0)
                {
                    Response.Write("<script language='javascript'>alert('更新成功');window.location.href='usermain.aspx';</script>");
                }
                else
                {
                    this.ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('更新失败');</script>");
                }
                db.close();
            }
        }
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // TextBox13 stays editable; whatever it holds at save time is what goes into the city
            // column.
            TextBox13.Text = DropDownList1.SelectedValue;
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Session["useradmin"] = null;
            Response.Write("<script language='javascript'>alert('退出成功');top.location.href='../index.htm';</script>");
        }
    }
}
