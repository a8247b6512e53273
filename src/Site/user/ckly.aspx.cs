/*
 * Shows the logged-in user's own messages from book, 15 per page, newest id first. A row appears
 * only if its sh is 'yes', its biaoshi equals the session user name and its biaoshi2 is 'geren'.
 * Label2 carries the 1-based page number and Label1 the page count between postbacks. Each pager
 * handler adjusts Label2 and calls show to rebind, and Button2 clears the session user.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Portal;

namespace Site.user
{
    public class MyMessagesPage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Label4;
        protected DataList DataList1;
        protected Label Label1;
        protected Label Label2;
        protected LinkButton LinkButton1;
        protected LinkButton LinkButton2;
        protected LinkButton LinkButton3;
        protected LinkButton LinkButton4;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["useradmin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='../delu.aspx';</script>");
                // Response.End stops the request after the script, so nothing further runs without
                // a session user.
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    Label4.Text = Session["useradmin"].ToString();

                    //初始化显示
                    Label2.Text = "1";
                    show();
                }
            }
        }
        private void show()
        {
            int curindex = System.Convert.ToInt32(Label2.Text);
            ////获得要显示的数据
            DataAccess zj = new DataAccess();
            // The session name is quote-doubled before going into the literal, so a name with an
            // apostrophe still matches its own rows.
            DataSet ds = zj.getdataset("select * from book where sh='yes' and biaoshi='" + Session["useradmin"].ToString().Replace("'", "''") + "' and biaoshi2='geren' order by id desc");
            PagedDataSource ps = new PagedDataSource();
            ps.DataSource = ds.Tables[0].DefaultView;
            ps.AllowPaging = true;

            ps.PageSize = 15;
            // Converts the 1-based page number to the 0-based index, so page 2 becomes index 1.
            ps.CurrentPageIndex = curindex - 1;

            LinkButton1.Enabled = true;
            LinkButton2.Enabled = true;
            LinkButton3.Enabled = true;
            LinkButton4.Enabled = true;
            // With one page of results both conditions hold and all four links are disabled.
            if (curindex == 1)
            {
                LinkButton1.Enabled = false;
                LinkButton2.Enabled = false;
            }
            if (curindex == ps.PageCount)
            {
                LinkButton3.Enabled = false;
                LinkButton4.Enabled = false;
            }
            // Stored so LinkButton4 can copy the last page number into Label2.
            Label1.Text = ps.PageCount.ToString();
            DataList1.DataSource = ps;
            DataList1.DataBind();
            zj.close();
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Label2.Text = "1";
            show();
        }

        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // show disables this link on page 1, so through the page the number stays at 1 or
            // more.
            Label2.Text = System.Convert.ToString(System.Convert.ToInt32(Label2.Text) - 1);
            show();
        }

        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            Label2.Text = System.Convert.ToString(System.Convert.ToInt32(Label2.Text) + 1);
            show();
        }

        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            // Takes the page count saved by the previous show call as the target page.
            Label2.Text = Label1.Text;
            show();
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Clearing the key makes Page_Load on pages that test useradmin, this one included,
            // take the timeout branch.
            Session["useradmin"] = null;
            Response.Write("<script language='javascript'>alert('退出成功');top.location.href='../index.htm';</script>");
        }
    }
}
