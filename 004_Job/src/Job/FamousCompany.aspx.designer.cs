namespace Job.Job
{
    public partial class FamousCompany
    {
        protected WebTop headtop;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPagerTop;
        protected global::System.Web.UI.WebControls.Repeater repJob;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager;
        protected WebFoot buttomfoot;
    }
}
