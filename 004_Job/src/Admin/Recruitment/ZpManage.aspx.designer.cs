namespace Job.Admin.Recruitment
{
    public partial class ZpManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton linkDel1;
        protected global::System.Web.UI.WebControls.GridView GvAd;
        protected global::Wuqi.Webdiyer.AspNetPager PageAspx;
        protected global::System.Web.UI.WebControls.LinkButton linkDel;
    }
}
