namespace Job.Admin
{
    public partial class Caches
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
