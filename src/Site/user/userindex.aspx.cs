/*
 * Serves as the member home page, guarded by Session["useradmin"]. On the first load it shows the
 * member name in Label1 and reads ~/text/8.txt with the gb2312 code page into the public IndexText
 * field. Button1 logs out by clearing the session and sending the top frame to ../index.htm.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;


namespace Site.user
{
    public class userindex : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Label1;
        protected Button Button1;
        /// <summary>
        /// Filled only on the first load; it stays null on postbacks.
        /// </summary>
        public string IndexText;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["useradmin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='../delu.aspx';</script>");
            }
            else if (!this.IsPostBack)
            {
                Label1.Text = Session["useradmin"].ToString();
                hydlxx();
            }
        }
        private void hydlxx()
        {
            string strurl = "8.txt";
            string filename = Server.MapPath("~/text/" + strurl);
            //编码用gb2312
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("gb2312");
            //读取文本，第一种方式
            StreamReader objReader = new StreamReader(filename, encode);
            string Text = objReader.ReadToEnd();
            objReader.Close();
            IndexText = Text;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // With the key null, the next request fails Page_Load's session check.
            Session["useradmin"] = null;
            Response.Write("<script language='javascript'>alert('退出成功');top.location.href='../index.htm';</script>");
        }
    }
}
