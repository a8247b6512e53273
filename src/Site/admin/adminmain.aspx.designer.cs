namespace Site.admin {
    
    
    public partial class adminmain {
        
        /// <summary>
        /// form1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// left1 控件。
        /// </summary>
        protected global::Site.admin.WebUserControl1 left1;
    }
}
