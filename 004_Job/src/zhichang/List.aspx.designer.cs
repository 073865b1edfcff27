namespace Job.zhichang
{
    public partial class List
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected WebTop Head2;
        protected global::System.Web.UI.WebControls.Repeater rptJob;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager;
        protected WebFoot Buttom1;
    }
}
