/*
 * Lets a logged-in user insert a row into tjwz. CheckBox1 must be ticked and TextBox4 must equal
 * the random number in Label2. Session["useradmin"] is required on every request; it is shown in
 * Label1 and stored in biaoshi, and Button2 clears it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Portal;

namespace Site.user {
    public partial class ArticlePublishPage : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            if (Session["useradmin"] == null) {

                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='../delu.aspx';</script>");
                Response.End();

            } else {
                if (!Page.IsPostBack) {
                    Label1.Text = Session["useradmin"].ToString();
                    labshow();
                }
            }
        }
        /// <summary>
        /// Runs only on first load, and the label keeps its text in view state, so the number stays
        /// the same across postbacks.
        /// </summary>
        private void labshow() {

            Random guiji = new Random();
            Label2.Text = Convert.ToString(guiji.Next(1111, 9999));

        }

        private static string safestr(string zhi) {
            return zhi == null ? "" : zhi.Replace("'", "''");
        }

        protected void Button1_Click(object sender, EventArgs e) {
            if (CheckBox1.Checked) {
                // This is an exact string comparison, so "1234" with a leading space fails.
                if (TextBox4.Text == Label2.Text) {
                    DataAccess shujuku = new DataAccess();
                    // sh starts as 'no' and dizhi takes DropDownList2's value; dzmore lists only
                    // rows with sh 'yes' for a given dizhi.
                    int fh = shujuku.Gettj("insert into tjwz(title,strurl,leib,dizhi,jianjie,sh,biaoshi) values('" + safestr(TextBox2.Text) + "','" + safestr(TextBox3.Text) + "','" + safestr(DropDownList1.SelectedItem.Text) + "','" + safestr(DropDownList2.SelectedValue) + "','" + safestr(TextBox1.Text) + "','no','" + safestr(Session["useradmin"].ToString()) + "')");
                    if (fh > 0) {
                        Response.Write("<script language='javascript'>alert('发布成功');window.location.href='tjwzxx.aspx';</script>");
                    } else {
                        ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('提交失败');</script>");
                    }

                    shujuku.close();
                } else {
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('验证码错误');</script>");
                }
            } else {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('请阅读条款');</script>");
            }

        }
        /// <summary>
        /// Only clears the session key; the page still renders after the script runs.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e) {
            Session["useradmin"] = null;
            Response.Write("<script language='javascript'>alert('退出成功');top.location.href='../index.htm';</script>");

        }
    }
}
