namespace Job.zhaopinhui
{
    public partial class Show
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected WebTop Head2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ProductType;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor clickCount;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Ndate;
        protected WebFoot Buttom1;
    }
}
