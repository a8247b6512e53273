namespace Site.user
{
    public partial class EditRedirectPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
