namespace Job.Admin.User
{
    public partial class CompanyUser
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.LinkButton linkSearch;
        protected global::System.Web.UI.WebControls.LinkButton linPassRes;
        protected global::System.Web.UI.WebControls.LinkButton linkDel1;
        protected global::System.Web.UI.WebControls.GridView GvCompany;
        protected global::Wuqi.Webdiyer.AspNetPager PageAspx;
        protected global::System.Web.UI.WebControls.LinkButton linkDel;
    }
}
