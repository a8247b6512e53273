/*
 * Lets a visitor post a message to the book table, guarded by a numeric check code. On first load
 * labshow shows a random code in Label1. On submit the text in TextBox5 must equal it before the
 * title and body are inserted, with sh set to 'no'.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Portal
{
    public class MessageBoardPage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox2;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox5;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected Label Label1;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on first load, so on a postback Label1 keeps, through view state, the code
            // the visitor was shown.
            if (!Page.IsPostBack)
            {
                labshow();
            }
        }
        private void labshow()
        {
            Random ran = new Random();
            // Random.Next excludes its upper bound, so the code runs from 1111 to 9998.
            Label1.Text = Convert.ToString(ran.Next(1111, 9999));
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (TextBox5.Text == Label1.Text)
            {
                DataAccess db = new DataAccess();
                // Doubling each single quote keeps an apostrophe in the title or body from ending
                // the SQL literal early. The returned row count decides whether the success alert
                // is written.
                int i = db.Gettj("insert into book(title,neirong,sh,biaoshi,biaoshi2) values('" + TextBox1.Text.Replace("'", "''") + "','" + TextBox2.Text.Replace("'", "''") + "','no','user','user')");
                if (i > 0)
                {
                    Response.Write("<script language='javascript'>alert('留言成功');window.location.href='index.htm';</script>");
                }
                db.close();
            }
            else
            {
                // A wrong code only alerts, and the page keeps the same code because labshow is
                // not rerun on postback.
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('验证码错误');</script>");
            }
        }
    }
}
