namespace _mivalia.flxx {
    
    
    public partial class dzmore {
        
        /// <summary>
        /// Head1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        /// <summary>
        /// form1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// TopBanner 控件。
        /// </summary>
        protected global::_mivalia.flxx.TopBarControl TopBanner;
        
        /// <summary>
        /// DataList2 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.DataList DataList2;
        
        /// <summary>
        /// DataList1 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.DataList DataList1;
        
        /// <summary>
        /// Label3 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label3;
        
        /// <summary>
        /// DataList3 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.DataList DataList3;
        
        /// <summary>
        /// Label1 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// Label2 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label2;
        
        /// <summary>
        /// LinkButton1 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        
        /// <summary>
        /// LinkButton2 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;
        
        /// <summary>
        /// LinkButton3 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton LinkButton3;
        
        /// <summary>
        /// LinkButton4 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton LinkButton4;
        
        /// <summary>
        /// foot1 控件。
        /// </summary>
        protected global::_mivalia.flxx.FooterControl foot1;
    }
}
