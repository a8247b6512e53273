/*
 * Admin page that shows six site template files in text boxes and writes edited text back to them.
 * Page_Load first checks the admin session. On the first request it reads top.ascx, foot.ascx and
 * detail.aspx from ~/flxx/, and indexmb.htm, lblist.htm and lbxx.htm from the site root. Each
 * button overwrites one file with its box's text and then reloads the page with a script. readshow
 * and writeshow serve the flxx folder, and read58show and write58show serve the root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using System.Text;

namespace Site.admin
{
    public partial class TextFileManagePage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the "admin" session value the script sends the top frame to dl.aspx, and
            // Response.End stops the request before any file is read.
            if (Session["admin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
                Response.End();
            }
            else
            {
                // Page_Load runs before button click handlers, so reloading the files on a
                // postback would replace the edited text before the save handler reads it.
                if (!this.Page.IsPostBack)
                {
                    readshow("top.ascx", TextBox1);
                    readshow("foot.ascx", TextBox2);
                    readshow("detail.aspx", TextBox3);
                    read58show("indexmb.htm",TextBox4);
                    read58show("lblist.htm", TextBox5);
                    read58show("lbxx.htm", TextBox6);
                   
                }
            }
        }
        void readshow(string strurl,TextBox tb)
        {
            string strRead;
            string path = Server.MapPath("~/flxx/"+strurl);
            // Reading and writing both use gb2312, so the file's bytes round-trip; a file stored
            // in another encoding would show as garbled text.
            Encoding encoding = Encoding.GetEncoding("gb2312"); // 这里转换成 gb 2312 编码
            StreamReader sReader = new StreamReader(path, encoding);
            strRead = sReader.ReadToEnd();
            sReader.Close();
            tb.Text = strRead;
        }
         void read58show(string strurl, TextBox tb)
        {
            string strRead;
            string path = Server.MapPath("~/" + strurl);
            Encoding encoding = Encoding.GetEncoding("gb2312"); // 这里转换成 gb 2312 编码
            StreamReader sReader = new StreamReader(path, encoding);
            strRead = sReader.ReadToEnd();
            sReader.Close();
            tb.Text = strRead;
        }
        void write58show(string strwj, TextBox tb)
        {
            string path = Server.MapPath("~/" + strwj);
            Encoding encoding = Encoding.GetEncoding("gb2312"); // 这里转换成 gb 2312 编码
            // Opening the reader first means a missing file throws FileNotFoundException here, so
            // saving never creates a new file.
            StreamReader sReader = new StreamReader(path, encoding);
            string strRead = sReader.ReadToEnd();
            sReader.Close();

            string strSaveText = tb.Text;
            // An append flag of false truncates the file, so the box's text replaces the whole
            // previous content.
            StreamWriter sWriter = new StreamWriter(path, false, encoding);
            sWriter.Write(strSaveText);
            sWriter.Flush();
            sWriter.Close();
            // The reload is a fresh GET, so Page_Load reads the files again and shows what was
            // just saved.
            Response.Write("<script language='javascript'>alert('更新成功');window.location.href='hywzwjgl.aspx';</script>");
           
        }
        void writeshow(string strwj,TextBox tb)
        {
            string path = Server.MapPath("~/flxx/" +strwj);
            Encoding encoding = Encoding.GetEncoding("gb2312"); // 这里转换成 gb 2312 编码
            StreamReader sReader = new StreamReader(path, encoding);
            string strRead = sReader.ReadToEnd();
            sReader.Close();

            string strSaveText = tb.Text;
            StreamWriter sWriter = new StreamWriter(path, false, encoding);
            sWriter.Write(strSaveText);
            sWriter.Flush();
            sWriter.Close();
            Response.Write("<script language='javascript'>alert('更新成功');window.location.href='hywzwjgl.aspx';</script>");
           
        }
        /// <summary>
        /// Each button pairs a fixed file name with its own box; buttons 1–3 write under ~/flxx/
        /// and buttons 4–6 write to the site root.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            writeshow("top.ascx",TextBox1);
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            writeshow("foot.ascx",TextBox2);
        }
        protected void Button3_Click(object sender, EventArgs e)
        {
            writeshow("detail.aspx", TextBox3);
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            write58show("indexmb.htm",TextBox4);
        }
        protected void Button5_Click(object sender, EventArgs e)
        {
            write58show("lblist.htm", TextBox5);
        }
        protected void Button6_Click(object sender, EventArgs e)
        {
            write58show("lbxx.htm", TextBox6); 
        }
        
    }
}
