namespace Job.Admin
{
    public partial class ManageLeft
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuLeft;
    }
}
