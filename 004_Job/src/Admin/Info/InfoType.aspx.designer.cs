namespace Job.Admin.Info
{
    public partial class InfoType
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected Kinds InfoTypei;
    }
}
