namespace Job.Job
{
    public partial class Job_SearchJob
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Job.UserControl.ComSearchTop headtop;

        protected global::Wuqi.Webdiyer.AspNetPager AspNetPagerTop;

        protected global::System.Web.UI.WebControls.Repeater repJob;

        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager;

        protected WebFoot buttomfoot;
    }
}
