namespace Job.Admin.Sys
{
    public partial class AdminManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton linkDel1;
        protected global::System.Web.UI.WebControls.GridView GvAdmin;
        protected global::Wuqi.Webdiyer.AspNetPager PageAspx;
        protected global::System.Web.UI.WebControls.LinkButton linkDel;
    }
}
