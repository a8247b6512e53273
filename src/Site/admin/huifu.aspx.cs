/*
 * Runs admin actions on a single book row identified by the numeric id query parameter. On the
 * first load, typ=sh sets the row's sh column to 'yes' and typ=del deletes it, each answering with
 * an alert and a return to book.aspx. Button1 writes TextBox1 into the row's huifu column. Every
 * path requires Session["admin"], and each method opens its own DataAccess and closes it when
 * done.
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
    public class huifu : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["admin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='dl.aspx';</script>");
                // Response.End stops the request here, so with no session neither typ action nor
                // the button handler can run.
                Response.End();
            }
            else if (!this.IsPostBack)
            {
                if (Request["typ"] == "sh")
                {
                    shshow();
                }
                else if (Request["typ"] == "del")
                {
                    delshow();
                }
            }
        }
        private void delshow()
        {
            DataAccess db = new DataAccess();
            int id;
            // TryParse leaves id at 0 when the parameter is missing or not a number, so the
            // statement then targets id=0.
            int.TryParse(Request["id"], out id);
            int result = db.Gettj("delete from book where id=" + id);
            // A result above zero is taken as success; anything else shows the failure alert.
            if (result > 0)
            {
                Response.Write("<script language='javascript'>alert('删除成功');window.location.href='book.aspx';</script>");
            }
            else
            {
                Response.Write("<script language='javascript'>alert('删除失败');window.location.href='book.aspx';</script>");
            }
            db.close();
        }
        private void shshow()
        {
            DataAccess db = new DataAccess();
            int id;
            int.TryParse(Request["id"], out id);
            int result = db.Gettj("update book set sh='yes' where id=" + id);
            if (result > 0)
            {
                Response.Write("<script language='javascript'>alert('审核成功');window.location.href='book.aspx';</script>");
            }
            else
            {
                Response.Write("<script language='javascript'>alert('审核失败');window.location.href='book.aspx';</script>");
            }
            db.close();

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataAccess db = new DataAccess();
            int id;
            int.TryParse(Request["id"], out id);
            int result = db.Gettj("update book set huifu='" + TextBox1.Text.Replace("'", "''") + "' where id=" + id);
            if (result > 0)
            {
                // On success the script closes the window; on failure the alert is registered into
                // the re-rendered page, so the typed text is still there.
                Response.Write("<script language='javascript'>alert('回复成功');window.close();</script>");
            }
            else
            {
                this.ClientScript.RegisterClientScriptBlock(this.GetType(), "tc", "<script language='javascript'>alert('回复失败');</script>");
            }
            db.close();
        }
    }
}
