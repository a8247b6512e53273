/*
 * Inserts one listing row into jyxxb from a public form, optionally with an image saved under
 * ~/up. On first load it copies the DropDownList1 selection into TextBox15, puts a random number
 * in Label1 and the client address in Label2; view state carries these label values across
 * postbacks, and Label2 is written into the ip column. Button1_Click builds the insert from the
 * form fields and stores either the saved file name or the marker "ggad" in img. It then writes a
 * redirect script or registers a failure alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Portal {
    public partial class InfoPublishPage : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            // Runs only on the first request, so values a user changes are not reset on postback.
            if (!Page.IsPostBack) {
                TextBox15.Text = DropDownList1.SelectedValue;
                labshow();
            }

        }
        private void labshow() {
            Random guiji = new Random();
            // Random.Next excludes its upper bound, so this yields 1111 through 9998.
            Label1.Text = Convert.ToString(guiji.Next(1111, 9999));
            //得到客户端IP address 
            if (Context.Request.ServerVariables["HTTP_VIA"] != null && Context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null) {
                Label2.Text = Context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            } else {
                Label2.Text = Context.Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
        }

        /// <summary>
        /// Doubles every single quote so the value fits inside a single-quoted SQL literal, e.g.
        /// O'Neil becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string safestr(string zhi) {
            return zhi == null ? "" : zhi.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when ~/up already exists or was just created, and false if the check or the
        /// creation throws.
        /// </summary>
        private bool pathwj() {
            string fjj = Server.MapPath("~/up");
            try {
                if (!System.IO.Directory.Exists(fjj)) {
                    System.IO.Directory.CreateDirectory(fjj);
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
                // If the folder cannot be made, the click ends here with no row and no message.
                if (pathwj()) {
                    // The extension is lowercased before the list check, e.g. "photo.JPG" gives
                    // ".jpg"; only an exact match saves the file.
                    string hz = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                    string[] zlei = { ".jpg", ".jpeg", ".gif", ".png", ".GIF" };
                    // "ggad" stays in view state when the extension is not in the list, so the row
                    // is inserted with no image.
                    this.ViewState["wname"] = "ggad";//不是图片时不带图片发布
                    for (int i = 0; i < zlei.Length; i++) {
                        if (hz == zlei[i]) {
                            string uppathfl = Server.MapPath("~/up/");
                            // The stored name is 14 digits of local time to the second followed by
                            // the extension.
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
                    // Column and value order must stay aligned. tj is "yes" or "no" from
                    // CheckBox1, biaoshi is a fixed literal, and sh starts as 'no'; the admin edit
                    // page sets it to 'yes'. A Gettj result above zero counts as success.
                    int fh = shujuku.Gettj("insert into jyxxb(title,dlei,xlei,tj,img,neirong,gjz,miaoshu,lianxiren,lianxitel,shouji,msn,qq,email,city,adress,guoqi,ip,biaoshi,sh) values('" + safestr(TextBox1.Text) + "','" + safestr(DropDownList2.SelectedItem.Text) + "','" + safestr(DropDownList3.SelectedValue) + "','" + tjflag + "','" + this.ViewState["wname"].ToString() + "','" + safestr(TextBox13.Text) + "','" + safestr(TextBox6.Text) + "','" + safestr(TextBox5.Text) + "','" + safestr(TextBox4.Text) + "','" + safestr(TextBox2.Text) + "','" + safestr(TextBox8.Text) + "','" + safestr(TextBox10.Text) + "','" + safestr(TextBox3.Text) + "','" + safestr(TextBox7.Text) + "','" + safestr(TextBox15.Text) + "','" + safestr(TextBox14.Text) + "','" + safestr(TextBox9.Text) + "','" + safestr(Label2.Text) + "','游客','no')");
                    if (fh > 0) {
                        // Response.Write puts the script ahead of the page markup, so the browser
                        // alerts and then goes to index.htm.
                        Response.Write("<script language='javascript'>alert('发布成功/等待审核');window.location.href='index.htm';</script>");
                    } else {
                        ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('更新失败');</script>");
                    }
                    shujuku.close();


                }
            } else {

                // No upload: the same insert with img fixed to "ggad", and pathwj is not called.
                string tjflag;
                if (CheckBox1.Checked) {
                    tjflag = "yes";

                } else {
                    tjflag = "no";

                }
                string wname = "ggad";
                DataAccess shujuku = new DataAccess();
                int fh = shujuku.Gettj("insert into jyxxb(title,dlei,xlei,tj,img,neirong,gjz,miaoshu,lianxiren,lianxitel,shouji,msn,qq,email,city,adress,guoqi,ip,biaoshi,sh) values('" + safestr(TextBox1.Text) + "','" + safestr(DropDownList2.SelectedItem.Text) + "','" + safestr(DropDownList3.SelectedValue) + "','" + tjflag + "','" + wname + "','" + safestr(TextBox13.Text) + "','" + safestr(TextBox6.Text) + "','" + safestr(TextBox5.Text) + "','" + safestr(TextBox4.Text) + "','" + safestr(TextBox2.Text) + "','" + safestr(TextBox8.Text) + "','" + safestr(TextBox10.Text) + "','" + safestr(TextBox3.Text) + "','" + safestr(TextBox7.Text) + "','" + safestr(TextBox15.Text) + "','" + safestr(TextBox14.Text) + "','" + safestr(TextBox9.Text) + "','" + safestr(Label2.Text) + "','游客','no')");
                if (fh > 0) {
                    Response.Write("<script language='javascript'>alert('发布成功/等待审核');window.location.href='index.htm';</script>");
                } else {
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('更新失败');</script>");
                }
                shujuku.close();


            }

        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e) {
            // Keeps TextBox15 in step with the list; the insert reads TextBox15, so a manual edit
            // there wins.
            TextBox15.Text = DropDownList1.SelectedValue;


        }
    }
}
