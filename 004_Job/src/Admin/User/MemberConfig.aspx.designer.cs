namespace Job.Admin.User
{
    public partial class MemberConfig
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton linkSave;
        protected global::System.Web.UI.WebControls.GridView GvCompanyConfig;
    }
}
