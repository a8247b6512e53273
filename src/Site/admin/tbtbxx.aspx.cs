/*
 * Edits one numbered text file in ~/taobao/tbtext and publishes it as an HTML page. The id query
 * parameter names both files. The first load reads {id}.txt into TextBox1. Button1 saves the box
 * back, fills the leimb.htm template's $neir$ with the text and $title$ with Label1, and writes
 * ~/taobao/htm/{id}.htm. Every path built from the id goes through mapfile, which stops the
 * request when the name would resolve outside the target folder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

namespace Site.admin
{
    public class ArticleGenerator : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label Label1;
        protected TextBox TextBox1;
        protected Button Button1;
        protected Label Label2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["admin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
                Response.End();
            }
            else if (!this.IsPostBack)
            {
                string tid;
                tid = Request["id"];
                readshow(tid, TextBox1);
                // The encoded lei value stays in Label1 across the postback and later becomes the
                // page title.
                Label1.Text = Server.HtmlEncode(Request["lei"]);
                Label2.Text = "<a  href=../taobao/htm/" + tid + ".htm target=_blank>查看</a>";
            }
        }
        private string mapfile(string folder, string name)
        {
            // The trailing separator keeps a sibling folder such as tbtext2 from passing the
            // prefix test; e.g. the name ../htm/1.txt resolves into the htm folder, fails
            // StartsWith, and gets 400.
            string basedir = Path.GetFullPath(Server.MapPath(folder)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(basedir, name));
            if (!full.StartsWith(basedir, StringComparison.OrdinalIgnoreCase))
            {
                // Mono answers an exception thrown by a page with 500, so the 400 is sent here.
                Response.StatusCode = 400;
                Response.End();
                // The throw is reached only if Response.End returns, and keeps the caller from
                // using the path.
                throw new HttpException(400, "文件名无效");
            }
            return full;
        }
        private void readshow(string tid, TextBox tb)
        {
            string strurl = tid + ".txt";
            string filename = mapfile("~/taobao/tbtext/", strurl);
            //编码用gb2312
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("gb2312");
            //读取文本，第一种方式
            StreamReader objReader = new StreamReader(filename, encode);
            string Text = objReader.ReadToEnd();
            objReader.Close();
            tb.Text = Text;
        }
        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="strwj"></param>
        /// <param name="tb"></param>
        private void writetaobaoshow(string strwj, TextBox tb)
        {
            string filename = mapfile("~/taobao/tbtext/", strwj);
            //编码用gb2312
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("gb2312");
            //读取文本，第一种方式
            StreamReader objReader = new StreamReader(filename, encode);
            string Text = objReader.ReadToEnd();
            objReader.Close();
            StreamWriter sw = new StreamWriter(filename, false, encode);
            sw.Write(tb.Text);
            sw.Flush();
            sw.Close();

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            writetaobaoshow(Request["id"] + ".txt", TextBox1);
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("gb2312");
            string filename = Server.MapPath("~/taobao/leimb.htm");
            StreamReader objReader = new StreamReader(filename, encode);
            string Text = objReader.ReadToEnd();
            objReader.Close();
            // Replace swaps every occurrence of each placeholder, not just the first.
            Text = Text.Replace("$neir$", TextBox1.Text);
            Text = Text.Replace("$title$", Label1.Text);
            // The output path passes through the same folder check, under ~/taobao/htm/.
            string fname1 = mapfile("~/taobao/htm/", Request["id"] + ".htm");
            StreamWriter sw = new StreamWriter(fname1, false, encode);
            sw.Write(Text);
            sw.Flush();
            sw.Close();

            Response.Write("<script language='javascript'>alert('生成成功');</script>");

        }
    }
}
