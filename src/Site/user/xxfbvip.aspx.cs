/*
 * Posts a member's listing into jyxxb. Page_Load requires Session["useradmin"]; on the first GET
 * it builds a four-digit code, captures the client address and prefills the contact fields from
 * userlog. Button1_Click saves an accepted image to ~/up under a timestamp name if one is
 * uploaded, then inserts one row whose img is the saved name or ggad, whose body comes from the
 * FreeTextBox1 editor and whose sh is fixed to 'no'. Button2 signs out by clearing the session
 * key.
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

namespace Site.user
{
    public class VipPublishPage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected DropDownList DropDownList2;
        protected AccessDataSource AccessDataSource1;
        protected DropDownList DropDownList3;
        protected AccessDataSource AccessDataSource2;
        protected CheckBox CheckBox1;
        protected FileUpload FileUpload1;
        protected FreeTextBoxControls.FreeTextBox FreeTextBox1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox6;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox TextBox5;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox TextBox4;
        protected TextBox TextBox2;
        protected TextBox TextBox8;
        protected TextBox TextBox10;
        protected TextBox TextBox3;
        protected TextBox TextBox7;
        protected TextBox TextBox15;
        protected DropDownList DropDownList1;
        protected RequiredFieldValidator RequiredFieldValidator10;
        protected TextBox TextBox14;
        protected TextBox TextBox9;
        protected RequiredFieldValidator RequiredFieldValidator8;
        protected RangeValidator RangeValidator1;
        protected Label Label2;
        protected TextBox TextBox11;
        protected Label Label1;
        protected RequiredFieldValidator RequiredFieldValidator9;
        protected Button Button1;
        protected Button Button2;

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each quote, so it's becomes
        /// it''s; null is returned as null.
        /// </summary>
        private static string sqlstr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.End ends the request right after the script is written, which keeps
            // Button1_Click from inserting a row with no session user.
            if (Session["useradmin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='../delu.aspx';</script>");
                Response.End();
            }
            else
            {
                // Skipped on postback so that values the user edited in the contact boxes are not
                // overwritten by the database row.
                if (!Page.IsPostBack)
                {
                    labshow();
                    showinfo();
                }
            }
        }
        private void labshow()
        {
            Random myrd = new Random();
            Label1.Text = Convert.ToString(myrd.Next(1111, 9999));
            // Both Via and X-Forwarded-For must be present for the forwarded value to be used; it
            // is stored as received and may hold a comma-separated list.
            if (this.Context.Request.ServerVariables["HTTP_VIA"] != null && this.Context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
            {
                Label2.Text = this.Context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            }
            else
            {
                Label2.Text = this.Context.Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
        
        
        }
        private void showinfo()
        {
            DataAccess mydb = new DataAccess();
            // Looks up userlog by the current session name; only the first row read is used.
            System.Data.OleDb.OleDbDataReader mydr = mydb.GetdataReader("select * from userlog where username='" + sqlstr(Session["useradmin"].ToString()) + "'");
            if (mydr.Read())
            {
                TextBox7.Text = mydr["email"].ToString();
                TextBox15.Text = mydr["city"].ToString();
                TextBox14.Text = mydr["address"].ToString();
                TextBox4.Text = mydr["name"].ToString();
                TextBox2.Text = mydr["tel"].ToString();
                TextBox8.Text = mydr["shouj"].ToString();
                TextBox3.Text = mydr["qq"].ToString();
                TextBox10.Text = mydr["msn"].ToString();

            }
            mydr.Close();
            mydb.close();
        }
        
        /// <summary>
        /// Makes sure ~/up exists before any SaveAs; a false return makes the upload branch of
        /// Button1_Click skip the insert entirely.
        /// </summary>
        private bool pathwj()
        {
            string path = Server.MapPath("~/up");
            //创建文件夹

            try
            {
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                    return true;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
             
            // When a file is present the image path is tried; with no file the code goes straight
            // to the insert with ggad.
            if (FileUpload1.HasFile)
            {
                if(pathwj()==true)
                { 
                string fname;
                string fextension = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                // Because fextension was lower-cased, a file named a.PNG gives .png and matches.
                string[] allowedExtensions = { ".jpg", ".jpeg", ".gif", ".png", ".GIF" };
                ViewState["wname"] = "ggad";//不是图片时不带图片发布
                // After a match, fextension is replaced by the timestamped name, so later entries
                // in the loop no longer match it.
                for (int i = 0; i < allowedExtensions.Length; i++)
                {
                    if (fextension == allowedExtensions[i])
                    {
                        fname = Server.MapPath("~/up/");
                        // yyyyMMddHHmmss gives fourteen digits, so a .png upload is saved as those
                        // digits followed by .png under ~/up/.
                        fextension = System.DateTime.Now.ToString("yyyyMMddHHmmss") + fextension;
                        FileUpload1.SaveAs(fname + fextension);
                        ViewState["wname"] = fextension; 

                    }
                }
                string tj;
                if (CheckBox1.Checked == true)
                {
                    tj = "yes";
                }
                else
                {
                    tj = "no";
                }

                DataAccess mydb = new DataAccess();
                // neirong takes FreeTextBox1.Text, the editor's content; the other values line up
                // one-to-one with the twenty listed columns, ending with biaoshi as the session
                // user and sh as 'no'.
                int yn = mydb.Gettj("insert into jyxxb(title,dlei,xlei,tj,img,neirong,gjz,miaoshu,lianxiren,lianxitel,shouji,msn,qq,email,city,adress,guoqi,ip,biaoshi,sh)" +
                     " values('" + sqlstr(TextBox1.Text) + "','" + sqlstr(DropDownList2.SelectedItem.Text) + "','" + sqlstr(DropDownList3.SelectedValue) + "','" + tj + "','" + ViewState["wname"].ToString() + "','" + sqlstr(FreeTextBox1.Text) + "'," +
                     "'" + sqlstr(TextBox6.Text) + "','" + sqlstr(TextBox5.Text) + "','" + sqlstr(TextBox4.Text) + "','" + sqlstr(TextBox2.Text) + "','" + sqlstr(TextBox8.Text) + "','" + sqlstr(TextBox10.Text) + "','" + sqlstr(TextBox3.Text) + "','" + sqlstr(TextBox7.Text) + "'" +
                     ",'" + sqlstr(TextBox15.Text) + "','" + sqlstr(TextBox14.Text) + "','" + sqlstr(TextBox9.Text) + "','" + sqlstr(Label2.Text) + "','" + sqlstr(Session["useradmin"].ToString()) + "','no')");
                // On success the script sends the browser back to xxfbvip.aspx as a new GET, which
                // produces a fresh code and prefill.
                if (yn > 0)
                {
                    Response.Write("<script language='javascript'>alert('发布成功');window.location.href='xxfbvip.aspx';</script>");
                }
                else
                {
                    // A zero or negative count from Gettj shows a failure alert and leaves the
                    // form filled for another try.
                    ClientScript.RegisterClientScriptBlock(GetType(), "tc", "<script language='javascript'>alert('更新失败');</script>");
                }
                mydb.close();
            }
           
            }
            else
            {
                string tj;
                if (CheckBox1.Checked == true)
                {
                    tj = "yes";
                }
                else
                {
                    tj = "no";
                }
                // Without an upload the img column always gets ggad, the same value an unaccepted
                // file leaves behind.
                string imgg = "ggad";
                DataAccess mydb = new DataAccess();
                int yn = mydb.Gettj("insert into jyxxb(title,dlei,xlei,tj,img,neirong,gjz,miaoshu,lianxiren,lianxitel,shouji,msn,qq,email,city,adress,guoqi,ip,biaoshi,sh)" +
                     " values('" + sqlstr(TextBox1.Text) + "','" + sqlstr(DropDownList2.SelectedItem.Text) + "','" + sqlstr(DropDownList3.SelectedValue) + "','" + tj + "','" + imgg + "','" + sqlstr(FreeTextBox1.Text) + "'," +
                     "'" + sqlstr(TextBox6.Text) + "','" + sqlstr(TextBox5.Text) + "','" + sqlstr(TextBox4.Text) + "','" + sqlstr(TextBox2.Text) + "','" + sqlstr(TextBox8.Text) + "','" + sqlstr(TextBox10.Text) + "','" + sqlstr(TextBox3.Text) + "','" + sqlstr(TextBox7.Text) + "'" +
                     ",'" + sqlstr(TextBox15.Text) + "','" + sqlstr(TextBox14.Text) + "','" + sqlstr(TextBox9.Text) + "','" + sqlstr(Label2.Text) + "','" + sqlstr(Session["useradmin"].ToString()) + "','no')");
                if (yn > 0)
                {
                    Response.Write("<script language='javascript'>alert('发布成功');window.location.href='xxfbvip.aspx';</script>");
                }
                else
                {
                    ClientScript.RegisterClientScriptBlock(GetType(), "tc", "<script language='javascript'>alert('更新失败');</script>");
                }
                mydb.close();
            
            }

        }
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lets a city picked from the list replace whatever is in TextBox15 before posting.
            TextBox15.Text = DropDownList1.SelectedValue;
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Only the useradmin key is cleared; the script then moves the top window to
            // ../index.htm.
            Session["useradmin"] = null;
            Response.Write("<script language='javascript'>alert('退出成功');top.location.href='../index.htm';</script>");
        }
    }
}
