/*
 * Edits template files under ~/taobao. The first load reads indexmb.htm into TextBox1 and
 * leimb.htm into TextBox2, and Button1 and Button2 save each box back over its file. Button3
 * copies the saved indexmb.htm to index.htm, and Button4 creates empty files 1.txt to 52.txt in
 * ~/taobao/tbtext. All reading and writing uses the gb2312 code page, so text saved here reads
 * back with the same characters.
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
    public class TemplateEditor : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected WebUserControl1 left1;
        protected TextBox TextBox1;
        protected Button Button1;
        protected TextBox TextBox2;
        protected Button Button2;
        protected HyperLink HyperLink1;
        protected Button Button3;
        protected Button Button4;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["admin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");

            }
            else if (!this.IsPostBack)
            {
                // Loading only on the first request matters: if the files were reloaded on the
                // postback, the edited box text would be replaced before the save handler reads
                // it.
                readtaobaoshow("indexmb.htm", TextBox1);
                readtaobaoshow("leimb.htm", TextBox2);
            }
        }

        private void readtaobaoshow(string strurl, TextBox tb)
        {
            string filename = Server.MapPath("~/taobao/" + strurl);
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
        private void writetaobaoshow(string strwj,TextBox tb)
        {
            string filename = Server.MapPath("~/taobao/" + strwj);
            //编码用gb2312
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("gb2312");
            //读取文本，第一种方式
            StreamReader objReader = new StreamReader(filename, encode);
            string Text = objReader.ReadToEnd();
            objReader.Close();
            // The false argument truncates the file, so the box text replaces the whole content.
            StreamWriter sw = new StreamWriter(filename, false, encode);
            sw.Write(tb.Text);
            sw.Flush();
            sw.Close();
            // The reload is a fresh request, so the first-load path shows the text just saved.
            Response.Write("<script language='javascript'>alert('更新成功');window.location.href='taobao.aspx';</script>");
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            writetaobaoshow("indexmb.htm", TextBox1);
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            writetaobaoshow("leimb.htm", TextBox2);
        }
        protected void Button3_Click(object sender, EventArgs e)
        {
            // Button3 copies the saved indexmb.htm, not TextBox1, so edits not yet saved in the
            // box are not copied.
            string filename = Server.MapPath("~/taobao/indexmb.htm");
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("gb2312");
            StreamReader objReader = new StreamReader(filename, encode);
            string Text = objReader.ReadToEnd();
            objReader.Close();
            string fname1 = Server.MapPath("~/taobao/index.htm");
            StreamWriter sw = new StreamWriter(fname1, false, encode);
            sw.Write(Text);
            sw.Flush();
            sw.Close();
            Response.Write("<script language='javascript'>alert('更新成功');window.location.href='taobao.aspx';</script>");

        }
        //生产文件
        protected void Button4_Click(object sender, EventArgs e)
        {
            try
            {
                // i runs from 1 to 52; an existing file is left untouched and reported as false, a
                // new one as its number.
                for (int i = 1; i < 53; i++)
                {

                    string fname = i + ".txt";
                    string filename = Server.MapPath("~/taobao/tbtext/" + fname);

                    if (!File.Exists(filename))
                    {
                        // CreateText returns an open writer; closing it at once leaves an empty
                        // file.
                        File.CreateText(filename).Close();

                        Response.Write(i + "<br>");
                    }
                    else
                    {
                        Response.Write("false");
                    }
                }
            }
            catch
            {
                Response.Write("false");
            }
        }
}
}
