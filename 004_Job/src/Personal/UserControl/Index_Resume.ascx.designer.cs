namespace Job.Personal.UserControl
{
    public partial class Index_Resume
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden refreshAllTime;
    }
}
