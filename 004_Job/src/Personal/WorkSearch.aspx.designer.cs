namespace Job.Personal
{
    public partial class WorkSearch
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink skin;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Job.Personal.UserControl.Top Top1;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPagerTop;
        protected global::System.Web.UI.WebControls.Repeater repJob;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager;
        protected global::Job.Personal.UserControl.Bottom Bottom1;
    }
}
