/*
 * Lets an admin edit the jyxxb row picked by the id query value. First load fills the form from
 * that row and keeps the original category, subcategory and image name in view state. It then
 * fills the two category lists with the current values first and the rest from dlei and xlei.
 * Button1_Click writes every field back and sets sh to 'yes'; if an image of a listed type is
 * uploaded, it replaces the old file. Button2_Click deletes the current image and resets img to
 * "ggad", and changing DropDownList2 reloads the subcategories.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Portal;

namespace Site.admin {
    public partial class InfoEditPage : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            if (Session["admin"] == null) {

                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
                // Response.End stops the request, so showinfo never runs without a session.
                Response.End();

            } else {
                if (!Page.IsPostBack) {
                    labshow();
                    showinfo();
                }
            }
        }
        /// <summary>
        /// Same as the public form: the Label2 address is written into ip when the row is saved.
        /// </summary>
        private void labshow() {
            Random guiji = new Random();
            Label1.Text = Convert.ToString(guiji.Next(1111, 9999));
            //得到客户端IP address 
            if (Context.Request.ServerVariables["HTTP_VIA"] != null && Context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null) {
                Label2.Text = Context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            } else {
                Label2.Text = Context.Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
        }

        private static string safestr(string zhi) {
            // Doubles single quotes for use inside a quoted SQL literal; null becomes an empty
            // string.
            return zhi == null ? "" : zhi.Replace("'", "''");
        }

        /// <summary>
        /// Returns the parsed integer as text, else "0", so only digits and an optional sign reach
        /// the query; "12abc" gives "0".
        /// </summary>
        private static string safeid(string zhi) {
            int id;
            return int.TryParse(zhi, out id) ? id.ToString() : "0";
        }

        /// <summary>
        /// One DataAccess connection serves four readers in turn, and each reader is closed before
        /// the next opens.
        /// </summary>
        private void showinfo() {
            DataAccess shujuku = new DataAccess();
            OleDbDataReader fanhuis = shujuku.GetdataReader("select * from jyxxb where id=" + safeid(Request["id"]));
            // ViewState["dlei"], ["xlei"] and ["img"] are set only when this row exists, and later
            // steps here and in Button1_Click read them.
            if (fanhuis.Read()) {
                TextBox1.Text = fanhuis["title"].ToString();
                //大类绑定,先绑定本类
                DropDownList2.Items.Add(new ListItem(fanhuis["dlei"].ToString(), fanhuis["dlei"].ToString()));
                DropDownList3.Items.Add(new ListItem(fanhuis["xlei"].ToString(), fanhuis["xlei"].ToString()));

                FreeTextBox1.Text = fanhuis["neirong"].ToString();
                // Only the exact value "yes" ticks the box.
                if (fanhuis["tj"].ToString() == "yes") {
                    CheckBox1.Checked = true;
                } else {
                    CheckBox1.Checked = false;
                }
                TextBox6.Text = fanhuis["gjz"].ToString();
                TextBox5.Text = fanhuis["miaoshu"].ToString();
                TextBox4.Text = fanhuis["lianxiren"].ToString();
                TextBox2.Text = fanhuis["lianxitel"].ToString();
                TextBox8.Text = fanhuis["shouji"].ToString();
                TextBox3.Text = fanhuis["qq"].ToString();
                TextBox10.Text = fanhuis["msn"].ToString();
                TextBox7.Text = fanhuis["email"].ToString();
                TextBox15.Text = fanhuis["city"].ToString();
                TextBox14.Text = fanhuis["adress"].ToString();
                TextBox9.Text = fanhuis["guoqi"].ToString();

                this.ViewState["dlei"] = fanhuis["dlei"].ToString();//取出本来的大类
                this.ViewState["xlei"] = fanhuis["xlei"].ToString();//取出本来的小类
                this.ViewState["img"] = fanhuis["img"].ToString();//取出原有的图片
                // "ggad" marks a row with no image, so the preview is hidden and the delete button
                // disabled.
                if (fanhuis["img"].ToString() == "ggad") {
                    Image1.Visible = false;
                    Button2.Enabled = false;
                } else {
                    // The path is relative to the admin folder, pointing into ~/up.
                    Image1.ImageUrl = "../up/" + fanhuis["img"].ToString();
                }
            }
            fanhuis.Close();

            //剩下的大类绑定
            OleDbDataReader leid = shujuku.GetdataReader("select * from dlei where dalei='" + safestr(this.ViewState["dlei"].ToString()) + "'");
            if (leid.Read()) {
                this.ViewState["dleiid"] = leid["id"].ToString();
            }
            leid.Close();

            // Appends every other category, so the current one is not listed twice.
            OleDbDataReader dleixs = shujuku.GetdataReader("select * from dlei where id<>" + this.ViewState["dleiid"].ToString());
            while (dleixs.Read()) {
                DropDownList2.Items.Add(new ListItem(dleixs["dalei"].ToString(), dleixs["dalei"].ToString()));
            }
            dleixs.Close();
            // Subcategories belong to a category through biaoshi holding its id; the current
            // subcategory is excluded because it was added at the top.
            OleDbDataReader xxfh = shujuku.GetdataReader("select * from xlei where biaoshi='" + this.ViewState["dleiid"].ToString() + "' and xiaolei<>'" + safestr(this.ViewState["xlei"].ToString()) + "'");
            while (xxfh.Read()) {
                DropDownList3.Items.Add(new ListItem(xxfh["xiaolei"].ToString(), xxfh["xiaolei"].ToString()));
            }
            xxfh.Close();



            shujuku.close();

        }



        private bool pathwj() {
            string fjj = Server.MapPath("~/up");
            try {
                if (!Directory.Exists(fjj)) {
                    Directory.CreateDirectory(fjj);
                    return true;

                } else {
                    return true;
                }

            } catch {

                return false;

            }


        }



        protected void Button1_Click(object sender, EventArgs e) {
            if (FileUpload1.HasFile) {
                if (pathwj()) {
                    string hz = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                    string[] zlei = { ".jpg", ".jpeg", ".gif", ".png", ".GIF" };
                    // Defaults to the original image name, so a non-image upload leaves img
                    // unchanged.
                    this.ViewState["wname"] = this.ViewState["img"];//不是图片时保留原有的图片
                    for (int i = 0; i < zlei.Length; i++) {
                        if (hz == zlei[i]) {
                            // Deletes the old file before saving the new one; when img is "ggad",
                            // this checks for ~/up/ggad instead.
                            if (System.IO.File.Exists(Server.MapPath("~/up/" + this.ViewState["img"].ToString()))) { System.IO.File.Delete(Server.MapPath("~/up/" + this.ViewState["img"].ToString())); }
                            string uppathfl = Server.MapPath("~/up/");
                            // The new name is 14 digits of local time to the second followed by
                            // the lowercased extension.
                            hz = System.DateTime.Now.ToString("yyyyMMddHHmmss") + hz;
                            FileUpload1.SaveAs(uppathfl + hz);
                            this.ViewState["wname"] = hz;
                        }
                    }
                    string tjflag;
                    if (CheckBox1.Checked) {
                        tjflag = "yes";

                    } else {
                        tjflag = "no";

                    }
                    DataAccess shujuku = new DataAccess();
                    // sh is always set to 'yes' on save; tid is passed through safeid into the
                    // return URL for yjxxsh.aspx.
                    int fh = shujuku.Gettj("update jyxxb set title='" + safestr(TextBox1.Text) + "',dlei='" + safestr(DropDownList2.SelectedItem.Text) + "',xlei='" + safestr(DropDownList3.SelectedValue) + "',tj='" + tjflag + "',neirong='" + safestr(FreeTextBox1.Text) + "',gjz='" + safestr(TextBox6.Text) + "',miaoshu='" + safestr(TextBox5.Text) + "',lianxiren='" + safestr(TextBox4.Text) + "',lianxitel='" + safestr(TextBox2.Text) + "',shouji='" + safestr(TextBox8.Text) + "',msn='" + safestr(TextBox10.Text) + "',qq='" + safestr(TextBox3.Text) + "',email='" + safestr(TextBox7.Text) + "',city='" + safestr(TextBox15.Text) + "',adress='" + safestr(TextBox14.Text) + "',guoqi='" + safestr(TextBox9.Text) + "',ip='" + safestr(Label2.Text) + "',sh='yes',img='" + this.ViewState["wname"].ToString() + "' where id=" + safeid(Request["id"]));
                    if (fh > 0) {
                        Response.Write("<script language='javascript'>alert('更新成功');window.location.href='yjxxsh.aspx?id=" + safeid(Request["tid"]) + "';</script>");
                    } else {
                        ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('更新失败');</script>");
                    }
                    shujuku.close();

                }
            } else {

                string tjflag;
                if (CheckBox1.Checked) {
                    tjflag = "yes";

                } else {
                    tjflag = "no";

                }
                DataAccess shujuku = new DataAccess();
                // Without an upload the img column is left out, so the stored image is kept.
                int fh = shujuku.Gettj("update jyxxb set title='" + safestr(TextBox1.Text) + "',dlei='" + safestr(DropDownList2.SelectedItem.Text) + "',xlei='" + safestr(DropDownList3.SelectedValue) + "',tj='" + tjflag + "',neirong='" + safestr(FreeTextBox1.Text) + "',gjz='" + safestr(TextBox6.Text) + "',miaoshu='" + safestr(TextBox5.Text) + "',lianxiren='" + safestr(TextBox4.Text) + "',lianxitel='" + safestr(TextBox2.Text) + "',shouji='" + safestr(TextBox8.Text) + "',msn='" + safestr(TextBox10.Text) + "',qq='" + safestr(TextBox3.Text) + "',email='" + safestr(TextBox7.Text) + "',city='" + safestr(TextBox15.Text) + "',adress='" + safestr(TextBox14.Text) + "',guoqi='" + safestr(TextBox9.Text) + "',ip='" + safestr(Label2.Text) + "',sh='yes' where id=" + safeid(Request["id"]));
                if (fh > 0) {
                    Response.Write("<script language='javascript'>alert('更新成功');window.location.href='yjxxsh.aspx?id=" + safeid(Request["tid"]) + "';</script>");
                } else {
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('更新失败');</script>");
                }
                shujuku.close();


            }

        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e) {
            TextBox15.Text = DropDownList1.SelectedValue;
        }

        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e) {
            // Clears the subcategories and reloads them for the newly chosen category.
            DropDownList3.Items.Clear();
            DataAccess shujuku = new DataAccess();
            OleDbDataReader leid = shujuku.GetdataReader("select * from dlei where dalei='" + safestr(DropDownList2.SelectedValue) + "'");
            if (leid.Read()) {
                // ddleiid persists in view state, so if no dlei row matches, the id from an
                // earlier change is reused.
                this.ViewState["ddleiid"] = leid["id"].ToString();
            }
            leid.Close();
            OleDbDataReader xxfh = shujuku.GetdataReader("select * from xlei where biaoshi='" + this.ViewState["ddleiid"].ToString() + "'");
            while (xxfh.Read()) {
                DropDownList3.Items.Add(new ListItem(xxfh["xiaolei"].ToString(), xxfh["xiaolei"].ToString()));
            }
            xxfh.Close();
            shujuku.close();
        }

        /// <summary>
        /// Reads img from the database rather than view state, deletes that file unless it is
        /// "ggad", then sets img to "ggad". ViewState["img"] keeps the old name, and Button1's
        /// File.Exists check turns a later delete of it into a no-op.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e) {
            DataAccess shujuku = new DataAccess();
            OleDbDataReader fanhuis = shujuku.GetdataReader("select * from jyxxb where id=" + safeid(Request["id"]));
            if (fanhuis.Read()) {
                if (fanhuis["img"].ToString() != "ggad") {
                    if (System.IO.File.Exists(Server.MapPath("~/up/" + fanhuis["img"].ToString()))) { System.IO.File.Delete(Server.MapPath("~/up/" + fanhuis["img"].ToString())); }
                }
            }
            fanhuis.Close();
            int fh = shujuku.Gettj("update jyxxb set img='ggad' where id=" + safeid(Request["id"]));
            // No message is shown when no row was updated.
            if (fh > 0) {
                Response.Write("<script language='javascript'>alert('更新成功');</script>");
            }
            shujuku.close();

        }
    }
}
