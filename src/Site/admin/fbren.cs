/*
 * On first load, binds the jyxxb rows whose biaoshi equals the id query value to a DataList.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Portal;

namespace Site.admin
{
    public class fbren : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected DataList DataList1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                show();
            }
        }
        private void show()
        {
            DataAccess db=new DataAccess();
            // A missing id becomes an empty string, so it matches only rows with an empty biaoshi.
            // Doubled quotes keep the value inside its SQL literal.
            DataList1.DataSource = db.getdataset("select * from jyxxb where biaoshi='" + (Request["id"] ?? "").Replace("'", "''") + "'");
            DataList1.DataBind();
            db.close();
        }
    }
}
