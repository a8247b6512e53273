/*
 * Shows the detail page for one approved tjwz entry. The first load fills two DataLists from the
 * tl and city tables and shows the entry named by the numeric id parameter as links and text. It
 * also fills DataList4 with up to 30 approved entries ordered by Rnd(id). Each helper opens and
 * closes its own DataAccess.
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


namespace _mivalia.flxx
{
    public class detail : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TopBarControl top1;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected DataList DataList4;
        protected DataList DataList2;
        protected DataList DataList3;
        protected FooterControl foot1;
        /// <summary>
        /// Set only when dxxshow finds the entry, already HTML-encoded; otherwise both stay null.
        /// </summary>
        public string strurl, strtitle;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                infoshow();
                dxxshow();
                sjshow();
            }
        }

        private void infoshow()
        {
            DataAccess db = new DataAccess();
            DataSet ds1 = db.getdataset("select * from tl");
            DataSet ds2 = db.getdataset("select * from city");
            this.DataList2.DataSource = ds1;              
            DataList2.DataBind();
            this.DataList3.DataSource = ds2;
            DataList3.DataBind();
                db.close();

        }

        private void dxxshow()
        {
            DataAccess db = new DataAccess();
            int id;
            // A missing or non-numeric id leaves 0, and the sh='yes' filter keeps entries not yet
            // approved out of this query.
            int.TryParse(Request["id"], out id);
            System.Data.OleDb.OleDbDataReader dr = db.GetdataReader("select * from tjwz where sh='yes' and id=" + id);
            // With no matching row the labels keep whatever text their markup gives them.
            if (dr.Read())
            {
                // Every database value is HTML-encoded before being placed inside the markup the
                // labels render.
                this.Label1.Text = "<a href=\"" + Server.HtmlEncode(dr["strurl"].ToString()) + "\" target=_blank>" + Server.HtmlEncode(dr["title"].ToString()) + "</a>";
                this.Label2.Text = "<a href=\"" + Server.HtmlEncode(dr["strurl"].ToString()) + "\" target=_blank>" + Server.HtmlEncode(dr["strurl"].ToString()) + "</a>";
                this.Label3.Text = "<a href=\"hymore.aspx?lei=" + Server.HtmlEncode(dr["leib"].ToString()) + "\" target=_blank>" + Server.HtmlEncode(dr["leib"].ToString()) + "</a>";
                this.Label4.Text = "<a href=\"dzmore.aspx?lei=" + Server.HtmlEncode(dr["dizhi"].ToString()) + "\" target=_blank>" + Server.HtmlEncode(dr["dizhi"].ToString()) + "</a>";
                this.Label5.Text = Server.HtmlEncode(dr["jianjie"].ToString());
                strurl = Server.HtmlEncode(dr["strurl"].ToString().Replace("http://", ""));
                strtitle = Server.HtmlEncode(dr["title"].ToString());
            }
            dr.Close();
            db.close();
        }
        private void sjshow()
        {
            DataAccess db = new DataAccess();
            DataSet ds1 = db.getdataset("select top 30 * from tjwz where sh='yes' order by Rnd(id)");
            DataList4.DataSource = ds1;
            DataList4.DataBind();                
            db.close();
        }
}
}
