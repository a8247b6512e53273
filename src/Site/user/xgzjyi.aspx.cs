/*
 * Sends a logged-in user on to one of two edit pages for the record named by the "id" request
 * value. It chooses between them by the vip column of the user's userlog row. The lookup passes
 * the session user name as a parameter rather than building it into the SQL text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Portal;
namespace Site.user
{
    public partial class EditRedirectPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["useradmin"] == null)
            {
                Response.Write("<script language='javascript'>alert('登录超时');top.location.href='../delu.aspx';</script>");
            }
            else
            {

                DataAccess conn = new DataAccess();
                System.Data.OleDb.OleDbDataReader readery;
                // OleDb matches ? placeholders by position, so the parameter name is ignored and
                // the order of Add calls is what counts.
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("select * from userlog where username=?", conn.con);
                cmd.Parameters.AddWithValue("@username", Session["useradmin"].ToString());
                readery = cmd.ExecuteReader();
              
                // Only the first matching row is used; with no row there is no redirect and the
                // page renders empty.
                if (readery.Read())
                {
                    // The comparison is exact and case-sensitive, so any value other than "yes",
                    // empty included, leads to xxxg.aspx.
                    if (readery["vip"].ToString()=="yes")
                    {
                        // Redirect without ending the request, so that the reader and the connection
                        // below are still closed.
                        Response.Redirect("xxxgvip.aspx?id="+Request["id"]+"&bs=edit", false);
                        
                    }
                    else
                    {
                        Response.Redirect("xxxg.aspx?id="+Request["id"]+"&bs=edit", false);

                       
                    }
                }
                // The reader is closed before the connection that it reads from.
                readery.Close();
                conn.close();
               
               
            }
            }
    }
}
