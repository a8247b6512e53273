/*
 * Shows the title of one jyxxb record chosen by the id query value and lets the visitor store a
 * message about it in the jb table. On first load the page puts a random four-digit number in
 * Label1 and reads the record, keeping its id, biaoshi and title in ViewState. Button1_Click later
 * reads those ViewState values back to build the insert, so saving depends on the record having
 * been found on the first load.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Portal
{
    public class LeaveMessagePage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox5;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected Label Label1;
        protected Button Button1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                labshow();
                showinfo();
            }
        }
        private void labshow()
        {
            Random ran = new Random();
            // Random.Next excludes its upper bound, so the shown number runs from 1111 to 9998.
            Label1.Text = Convert.ToString(ran.Next(1111, 9999));
        }
        private void showinfo()
        {
            DataAccess db = new DataAccess();
            // A missing id converts to 0, so no record is found; a non-numeric id makes
            // Convert.ToInt32 throw before any query runs.
            OleDbDataReader dr = db.GetdataReader("select * from jyxxb where id=" + Convert.ToInt32(Request["id"]));
            if (dr.Read())
            {
                TextBox1.Text = dr["title"].ToString();
                // Kept in ViewState so the postback that runs Button1_Click can build the insert
                // without reading the record again.
                ViewState["id"] = dr["id"].ToString();
                ViewState["name"] = dr["biaoshi"].ToString();
                ViewState["title"] = dr["title"].ToString();
            }
            dr.Close(); db.close();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataAccess db = new DataAccess();
            // Every value has its single quotes doubled so it stays inside its quoted SQL literal.
            // The record's id is stored in biaoshi and its biaoshi in name.
            int a = db.Gettj("insert into jb(title,biaoshi,name,neirong) values('" + ViewState["title"].ToString().Replace("'", "''")
                + "','" + ViewState["id"].ToString().Replace("'", "''") + "','" + ViewState["name"].ToString().Replace("'", "''") + "','" + TextBox2.Text.Replace("'", "''") + "')");
            // Only a positive count from Gettj writes the script that shows the alert and closes
            // the window; with zero the page renders as usual.
            if (a > 0)
            {
                Response.Write("<script language='javascript'>alert('留言成功');window.close();</script>");
            }
            db.close();
        }
    }
}
