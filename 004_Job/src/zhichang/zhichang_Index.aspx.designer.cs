namespace Job.zhichang
{
    public partial class Index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected WebTop Head;
        protected WebFoot button;
    }
}
