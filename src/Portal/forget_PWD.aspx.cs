/*
 * Lets a visitor recover a password by e-mail. The first load shows a random number in Label1. The
 * submit button looks up the userlog row whose username and email both match the typed values and,
 * if one exists, hands its stored password and address to fmail. fmail builds a UTF-8 HTML message
 * and sends it with SmtpClient. A failed lookup only registers an alert, while fmail answers
 * either outcome of the send with an alert followed by a reload of forget_PWD.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;

namespace Portal
{
    public class forget_PWD : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox4;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox TextBox5;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected Label Label1;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                labshow();
            }
        }

        private void labshow()
        {
            Random ro = new Random();
            // Random.Next excludes its upper bound, so the number lies between 1111 and 9998; it
            // is drawn only on the first load, so postbacks keep the value already in the label.
            Label1.Text = Convert.ToString(ro.Next(1111, 9999));

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataAccess db = new DataAccess();
            // Single quotes are doubled so each typed value stays inside its SQL string literal,
            // e.g. O'Brien becomes O''Brien; only the first matching row is read.
            System.Data.OleDb.OleDbDataReader dr = db.GetdataReader("select * from userlog where username='" + TextBox1.Text.Replace("'", "''") + "' and email='" + TextBox4.Text.Replace("'", "''") + "'");
            if (dr.Read())
            {
                // The address passed on comes from the stored row rather than from TextBox4.
                fmail(dr["userpwd"].ToString(), dr["email"].ToString());
            }
            else
            {
                this.ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('请输入正确的用户名和邮件');</script>");
            }
            dr.Close();
            db.close();
        }


        private void fmail(string strpwd, string strmail)
        {

            MailMessage message = new MailMessage();
            message.From = new MailAddress("noreply@portal.example", "Site Mailer", System.Text.Encoding.UTF8);
            //"发件人，可以虚构一个做为发件地址的电子邮件地址,后面必须跟上发件人的名称,以免被当做垃圾邮件退回) //发件人
            message.Subject = "机缘分类信息网"; //邮件标题
            message.SubjectEncoding = System.Text.Encoding.UTF8; //邮件标题编码
            message.BodyEncoding = System.Text.Encoding.UTF8; //邮件内容编码
            message.IsBodyHtml = false; //是否是HTML邮件
            message.Priority = MailPriority.High; //邮件优先级
            message.IsBodyHtml = true; //是否是HTML邮件
            message.Body = "你好" + TextBox1.Text + "，你在机缘分类信息网找回的密码是" + strpwd + "&nbsp;&nbsp;欢迎登录<a href=http://portal.example/>机缘分类信息</a>";

            SmtpClient client = new SmtpClient();
            client.Credentials = new System.Net.NetworkCredential("SMTP_USER", "SMTP_PASSWORD");

            // To.Add sits inside the try, so a malformed stored address fails like a send error
            // and shows the failure alert.
            try
            {
                message.To.Add( strmail); //接收者邮件集合
                client.Send(message);
                Response.Write("<script language='javascript'>alert('发送成功');window.location.href='forget_PWD.aspx';</script>");
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('发送失败');window.location.href='forget_PWD.aspx';</script>");
            }


        }

}
}
