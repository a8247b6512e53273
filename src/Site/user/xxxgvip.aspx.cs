/*
 * Lets a logged-in user manage one of their own jyxxb rows, picked by the id query value and
 * always matched on biaoshi equal to the session user name. On first load the bs query value picks
 * the mode. 'del' removes the row with its image and static htm file, 'tj' sets tj to 'yes' with
 * the current time, and 'edit' fills the form. In edit mode Button1 saves the form, Button2
 * removes only the image, and the category lists cascade through dlei and xlei. ViewState carries
 * the old category, the image name and the category ids across postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.IO;
using Portal;
namespace Site.user
{
    public class ListingEditPage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected DropDownList DropDownList2;
        protected DropDownList DropDownList3;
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
        protected Image Image1;
        protected Button Button3;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["useradmin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='../delu.aspx';</script>");
                // Response.End halts the request, so no mode or handler runs without a session
                // user.
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    /*当是删除的时候的显示时候*/
                    if (Request["bs"] == "del")
                    {
                        delshow();
                    }
                    /*推荐的时候*/
                    else if (Request["bs"] == "tj")
                    {
                        tjshow();
                    }
                    /*修改界面的时候*/
                    else if (Request["bs"] == "edit")
                    {
                        labshow();
                        showinfo();
                    }
                }
            }
        }

        //转义SQL字符串中的单引号
        private static string sqlstr(string value)
        {
            // Null becomes an empty string so session and form values can be concatenated
            // directly. For example, it's becomes it''s.
            if (value == null)
            {
                return "";
            }
            return value.Replace("'", "''");
        }
        //取得信息编号
        private int getid()
        {
            int id;
            // TryParse leaves 0 when id is missing or not an integer, so the queries then look for
            // id=0. Being an int, the value goes into the SQL as a plain number.
            int.TryParse(Request["id"], out id);
            return id;
        }

        //删除的时候的界面
        private void delshow()
        {
            DataAccess db = new DataAccess();
            // Reading the row first checks that it belongs to the session user and gives the image
            // name to delete.
            OleDbDataReader dr = db.GetdataReader("select * from jyxxb where biaoshi='" + sqlstr(Session["useradmin"].ToString()) + "' and id=" + getid());
            if (dr.Read())
            {
                // For the value 'ggad' no file under ~/up is touched.
                if (dr["img"].ToString() != "ggad")
                {
                    if (System.IO.File.Exists(Server.MapPath("~/up/" + dr["img"].ToString())) == true)
                    {   //删除图片
                        System.IO.File.Delete(Server.MapPath("~/up/" + dr["img"].ToString()));
                    }
                }
                // The reader is closed before the next statements run on the same DataAccess. The
                // else branch closes it too, so each path closes it once.
                dr.Close();
                // The static page is named after the id, so id 42 maps to ~/html/42.htm.
                if (System.IO.File.Exists(Server.MapPath("~/html/" + getid() + ".htm")) == true)
                {	//删除静态页面
                    System.IO.File.Delete(Server.MapPath("~/html/" + getid() + ".htm"));
                }
                // This delete matches on id alone. It runs only after the select above found the
                // row for this owner.
                int i = db.Gettj("delete from jyxxb where id =" + getid());
                if (i > 0)
                {
                    Response.Write("<script language='javascript'>alert('删除成功');window.location.href='yfxxgl.aspx';</script>");
                }
            }
            else
            {
                dr.Close();
            }
            db.close();
        }
        //推荐的时候的界面
        private void tjshow()
        {
            DataAccess db = new DataAccess();
            // A wrong id or another user's row updates 0 rows, so no alert is written. The time is
            // stored using the server culture's default date format.
            int i = db.Gettj("update jyxxb set tjsj='" + System.DateTime.Now.ToString() + "',tj='yes' where biaoshi='" + sqlstr(Session["useradmin"].ToString()) + "' and id =" + getid());
            if (i > 0)
            {
                Response.Write("<script language='javascript'>alert('推荐成功');window.location.href='yfxxgl.aspx';</script>");
            }
            db.close();

        }
        //修改的时候的界面
        private void labshow()
        {
            Random ran = new Random();
            // The number runs from 1111 to 9998 because the upper bound is exclusive.
            Label1.Text = Convert.ToString(ran.Next(1111, 9999));
            // When the request carries both the Via and X-Forwarded-For headers, the forwarded
            // value is used. Otherwise REMOTE_ADDR is used. Button1 later saves Label2 into the ip
            // column.
            if (Context.Request.ServerVariables["HTTP_VIA"] != null && Context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
            {
                Label2.Text = Context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            }
            else
            {
                Label2.Text = Context.Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
        }
        private void showinfo()
        {
            DataAccess db = new DataAccess();
            OleDbDataReader dr = db.GetdataReader("select * from jyxxb where biaoshi='" + sqlstr(Session["useradmin"].ToString()) + "' and id=" + getid());
            if (dr.Read())
            {
                TextBox1.Text = dr["title"].ToString();
                // The stored category is added first so it becomes the default selection. Other
                // categories are appended after it below.
                DropDownList2.Items.Add(new ListItem(dr["dlei"].ToString(), dr["dlei"].ToString()));
                DropDownList3.Items.Add(new ListItem(dr["xlei"].ToString(), dr["xlei"].ToString()));
                FreeTextBox1.Text = dr["neirong"].ToString();

                if (dr["tj"].ToString() == "yes")
                {
                    CheckBox1.Checked = true;
                }
                else
                {
                    CheckBox1.Checked = false;
                }
                TextBox6.Text = dr["gjz"].ToString();
                TextBox5.Text = dr["miaoshu"].ToString();
                TextBox4.Text = dr["lianxiren"].ToString();
                TextBox2.Text = dr["lianxitel"].ToString();
                TextBox8.Text = dr["shouji"].ToString();
                TextBox3.Text = dr["qq"].ToString();
                TextBox10.Text = dr["msn"].ToString();
                TextBox7.Text = dr["email"].ToString();
                TextBox15.Text = dr["city"].ToString();
                TextBox14.Text = dr["adress"].ToString();
                TextBox9.Text = dr["guoqi"].ToString();

                // The old category names and image name are kept for the lookups below and for
                // Button1 and Button2 on later postbacks.
                ViewState["dlei"] = dr["dlei"].ToString();
                ViewState["xlei"] = dr["xlei"].ToString();
                ViewState["img"] = dr["img"].ToString();
                // For 'ggad' the picture is hidden and Button2, the image delete, is disabled.
                if (dr["img"].ToString() == "ggad")
                {
                    Image1.Visible = false;
                    Button2.Enabled = false;
                }
                else
                {
                    Image1.ImageUrl = "../up/" + dr["img"].ToString();
                }
            }
            dr.Close();
            // Finds the id of the stored category, which xlei rows reference in their biaoshi
            // column.
            OleDbDataReader dr2 = db.GetdataReader("select * from dlei where dalei='" + sqlstr(ViewState["dlei"].ToString()) + "'");
            if (dr2.Read())
            {
                ViewState["dleiid"] = dr2["id"].ToString();
            }
            dr2.Close();
            // Excludes the current category by id so it is not listed twice under the first item.
            OleDbDataReader dr3 = db.GetdataReader("select * from dlei where id<>" + ViewState["dleiid"].ToString());
            while (dr3.Read())
            {
                DropDownList2.Items.Add(new ListItem(dr3["dalei"].ToString(), dr3["dalei"].ToString()));
            }
            dr3.Close();
            // Loads the subcategories of the stored category, skipping the stored one already at
            // the top.
            OleDbDataReader dr4 = db.GetdataReader("select * from xlei where biaoshi='" + sqlstr(ViewState["dleiid"].ToString()) + "' and xiaolei<>'" + sqlstr(ViewState["xlei"].ToString()) + "'");
            while (dr4.Read())
            {
                DropDownList3.Items.Add(new ListItem(dr4["xiaolei"].ToString(), dr4["xiaolei"].ToString()));
            }
            dr4.Close();
            db.close();
        }
        /*判断路径文件夹存不存在的方法*/
        private bool pathwj()
        {
            // Creates ~/up when it is absent. Any exception returns false, and Button1 then skips
            // both the save and the update.
            string path = Server.MapPath("~/up");
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        //更新
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (FileUpload1.HasFile == true)
            {
                if (pathwj() == true)
                {
                    string path;
                    // The extension is lower-cased first, so PHOTO.JPG compares as '.jpg'.
                    string ext = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                    string[] ss = { ".jpg", ".jpeg", ".gif", ".png", ".GIF" };
                    // The update below writes wname, so the old name survives unless a picture is
                    // saved in the loop.
                    ViewState["wname"] = ViewState["img"];//不是图片时保留原有的图片
                    foreach (string s in ss)
                    {
                        if (ext == s)
                        {
                            // The previous file is removed before the new one is saved, so the
                            // row's old image does not stay under ~/up.
                            if (System.IO.File.Exists(Server.MapPath("~/up/" + ViewState["img"].ToString())) == true)
                            {	//删除图片
                                System.IO.File.Delete(Server.MapPath("~/up/" + ViewState["img"].ToString()));
                            }
                            path = Server.MapPath("~/up/");
                            // The new name is the save time as yyyyMMddHHmmss digits followed by
                            // the extension. The uploaded file's own name is not kept.
                            ext = System.DateTime.Now.ToString("yyyyMMddHHmmss") + ext;
                            FileUpload1.SaveAs(path + ext);
                            ViewState["wname"] = ext;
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
                    DataAccess db = new DataAccess();
                    // Both lists hold the same string as text and value, so reading
                    // SelectedItem.Text for dlei and SelectedValue for xlei gives the names. The
                    // update sets sh back to 'no' and again requires the session user's biaoshi,
                    // so 0 rows shows the failure alert.
                    int i = db.Gettj("update jyxxb set title='" + sqlstr(TextBox1.Text) + "',dlei='" + sqlstr(DropDownList2.SelectedItem.Text) + "',xlei='" + sqlstr(DropDownList3.SelectedValue) + "',tj='" + tj + "',neirong='" + sqlstr(FreeTextBox1.Text) + "',gjz='" + sqlstr(TextBox6.Text) + "',miaoshu='" + sqlstr(TextBox5.Text) + "',lianxiren='" + sqlstr(TextBox4.Text) + "',lianxitel='" + sqlstr(TextBox2.Text) + "',shouji='" + sqlstr(TextBox8.Text) + "',msn='" + sqlstr(TextBox10.Text) + "',qq='" + sqlstr(TextBox3.Text) + "',email='" + sqlstr(TextBox7.Text) + "',city='" + sqlstr(TextBox15.Text) + "',adress='" + sqlstr(TextBox14.Text) + "',guoqi='" + sqlstr(TextBox9.Text) + "',ip='" + sqlstr(Label2.Text) + "',biaoshi='" + sqlstr(Session["useradmin"].ToString()) + "',sh='no',img='" + ViewState["wname"].ToString() + "' where biaoshi='" + sqlstr(Session["useradmin"].ToString()) + "' and id=" + getid());
                    if (i > 0)
                    {
                        Response.Write("<script language='javascript'>alert('发布成功');window.location.href='yfxxgl.aspx';</script>");
                    }
                    else
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('更新失败');</script>");
                    }
                    db.close();
                }
            }
            else
            {
                // Without an upload the same update runs but leaves the img column untouched.
                string tj;
                if (CheckBox1.Checked == true)
                {
                    tj = "yes";
                }
                else
                {
                    tj = "no";
                }
                DataAccess db = new DataAccess();
                int i = db.Gettj("update jyxxb set title='" + sqlstr(TextBox1.Text) + "',dlei='" + sqlstr(DropDownList2.SelectedItem.Text) + "',xlei='" + sqlstr(DropDownList3.SelectedValue) + "',tj='" + tj + "',neirong='" + sqlstr(FreeTextBox1.Text) + "',gjz='" + sqlstr(TextBox6.Text) + "',miaoshu='" + sqlstr(TextBox5.Text) + "',lianxiren='" + sqlstr(TextBox4.Text) + "',lianxitel='" + sqlstr(TextBox2.Text) + "',shouji='" + sqlstr(TextBox8.Text) + "',msn='" + sqlstr(TextBox10.Text) + "',qq='" + sqlstr(TextBox3.Text) + "',email='" + sqlstr(TextBox7.Text) + "',city='" + sqlstr(TextBox15.Text) + "',adress='" + sqlstr(TextBox14.Text) + "',guoqi='" + sqlstr(TextBox9.Text) + "',ip='" + sqlstr(Label2.Text) + "',biaoshi='" + sqlstr(Session["useradmin"].ToString()) + "',sh='no' where biaoshi='" + sqlstr(Session["useradmin"].ToString()) + "' and id=" + getid());
                if (i > 0)
                {
                    Response.Write("<script language='javascript'>alert('更新成功');window.location.href='yfxxgl.aspx';</script>");
                }
                else
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('更新失败');</script>");
                }
                db.close();
            }
        }
        //城市的下拉列表的选择事件
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // TextBox15 is the field Button1 saves, so picking a city here only fills it.
            TextBox15.Text = DropDownList1.SelectedValue;
        }

        //新的选择的事件
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the old subcategories first so none from the previous category remain.
            DropDownList3.Items.Clear();
            DataAccess db = new DataAccess();
            OleDbDataReader dr = db.GetdataReader("select * from dlei where dalei='" + sqlstr(DropDownList2.SelectedValue) + "'");
            if (dr.Read())
            {
                // Uses its own key, ddleiid, so showinfo's dleiid is not overwritten.
                ViewState["ddleiid"] = dr["id"].ToString();
            }
            dr.Close();
            OleDbDataReader dr2 = db.GetdataReader("select * from xlei where biaoshi='" + sqlstr(ViewState["ddleiid"].ToString()) + "'");
            while (dr2.Read())
            {
                DropDownList3.Items.Add(new ListItem(dr2["xiaolei"].ToString(), dr2["xiaolei"].ToString()));
            }
            dr2.Close();
            db.close();
        }

        //删除按扭的事件
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Deletes the current file unless img is 'ggad'. The row is then set to 'ggad' whether
            // or not a file was found.
            if (ViewState["img"].ToString() != "ggad")
            {
                if (System.IO.File.Exists(Server.MapPath("~/up/" + ViewState["img"].ToString())) == true)
                {	//删除图片
                    System.IO.File.Delete(Server.MapPath("~/up/" + ViewState["img"].ToString()));
                }
            }
            DataAccess db = new DataAccess();
            // The owner check in the WHERE applies here as in Button1. A count of 0 writes no
            // alert.
            int i = db.Gettj("update jyxxb set img='ggad' where biaoshi='" + sqlstr(Session["useradmin"].ToString()) + "' and id=" + getid());
            if (i > 0)
            {
                Response.Write("<script language='javascript'>alert('删除成功');window.location.href='yfxxgl.aspx';</script>");
            }
            db.close();
        }

        //重新登录页面
        protected void Button3_Click(object sender, EventArgs e)
        {
            // Clears the session user, so pages that test useradmin take their timeout branch on
            // the next request.
            Session["useradmin"] = null;
            Response.Write("<script language='javascript'>alert('退出成功');top.location.href='../index.htm';</script>");
        }


    }
}
