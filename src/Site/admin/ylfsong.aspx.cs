/*
 * Admin page that sends an HTML mail to many recipients. On first load it fills TextBox1 from a
 * gb2312 text file and FreeTextBox1 with the neirong field of the tb row with id 9. Button1 mails
 * every email address in userlog, and Button2 mails each comma-separated address in TextBox1. Both
 * buttons go through fmail, which sets the shared fsshibai flag on any failure, so a single alert
 * reports the whole batch.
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
    public class ylfsong : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected WebUserControl1 left1;
        protected Button Button1;
        protected TextBox TextBox1;
        protected FreeTextBoxControls.FreeTextBox FreeTextBox1;
        protected TextBox TextBox2;
        protected TextBox TextBox3;
        protected Button Button2;
        /// <summary>
        /// Starts false on each request because ASP.NET creates a new page instance per request.
        /// Once set by fmail it stays true for the rest of that batch.
        /// </summary>
        private bool fsshibai = false;//有邮件发送失败

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["admin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    on15();
                    show();
                }
            }
        }
        private void show()
        {
            //--显示内容
            DataAccess db = new DataAccess();
            System.Data.OleDb.OleDbDataReader dr = db.GetdataReader("select * from tb where id=9");
            // Only the first matching row is read. If none exists, the editor text is left as it
            // was.
            if (dr.Read())
            {
                FreeTextBox1.Text = dr["neirong"].ToString();
            }
            dr.Close();
            db.close();
        }
        /*通过文件显示的方法*/
        private void on15()
        {
            string filename = "15.txt";
            string filepath = Server.MapPath("~/text/" + filename);
            // The file is decoded as gb2312, so it must be saved in that encoding for its text to
            // read correctly.
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("gb2312");
            System.IO.StreamReader reader = new System.IO.StreamReader(filepath, encode);
            string neirong = reader.ReadToEnd();
            reader.Close();
            TextBox1.Text = neirong;
        }
        //全部发送
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataAccess db = new DataAccess();
            System.Data.OleDb.OleDbDataReader dr = db.GetdataReader("select * from userlog");
            // One message is built and sent per userlog row, in the order the reader returns them.
            while (dr.Read())
            {
                fmail(FreeTextBox1.Text, dr["email"].ToString());
            }
            dr.Close();
            db.close();
            // One alert covers every recipient, so a single failed send anywhere shows the failure
            // text.
            Response.Write("<script language='javascript'>alert('" + (fsshibai ? "发送失败" : "发送成功") + "');window.location.href='ylfsong.aspx';</script>");
        }
        /*发送e-mail 的方法*/
        private void fmail(string strbody, string strmail)
        {
            System.Net.Mail.MailMessage mm = new System.Net.Mail.MailMessage();
            // TextBox3 gives the sender's display name, and TextBox2 the subject, for every
            // message in the batch.
            mm.From = new System.Net.Mail.MailAddress("sender@portal.example", TextBox3.Text, System.Text.Encoding.UTF8);
            mm.Subject = TextBox2.Text;
            mm.SubjectEncoding = System.Text.Encoding.UTF8;
            mm.BodyEncoding = System.Text.Encoding.UTF8;
            // IsBodyHtml is later set to true, and that later assignment wins, so the body is sent
            // as HTML.
            mm.IsBodyHtml = false;
            mm.Priority = System.Net.Mail.MailPriority.High;
            mm.IsBodyHtml = true;
            mm.Body = strbody;
            // An SmtpClient created without a host takes its host and port from the application's
            // mail settings in configuration.
            System.Net.Mail.SmtpClient sc = new System.Net.Mail.SmtpClient();
            sc.Credentials = new System.Net.NetworkCredential("SMTP_USER", "SMTP_PASSWORD");
            try
            {
                // Adding the address sits inside the try, so a malformed address is caught like a
                // send error. It marks the batch failed, and the loop goes on with the next
                // recipient.
                mm.To.Add(strmail);
                sc.Send(mm);
            }
            catch
            {
                Response.Write("发送失败");
                fsshibai = true;
            }
        }
        //选择发送
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Empty entries are dropped, so 'a,,b,' yields two recipients. Spaces around the
            // commas are kept as part of each entry.
            string[] ss = TextBox1.Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < ss.Length; i++)
            {
                fmail(FreeTextBox1.Text, ss[i]);
            }
            Response.Write("<script language='javascript'>alert('" + (fsshibai ? "发送失败" : "发送成功") + "');window.location.href='ylfsong.aspx';</script>");
        }
    }
}
