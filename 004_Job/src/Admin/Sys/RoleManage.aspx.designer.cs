namespace Job.Admin.Sys
{
    public partial class RoleManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.LinkButton linkDel1;

        protected global::System.Web.UI.WebControls.GridView GvRole;

        protected global::Wuqi.Webdiyer.AspNetPager PageRole;

        protected global::System.Web.UI.WebControls.LinkButton linkDel;
    }
}
