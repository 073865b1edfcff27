namespace Job.Admin.Sys
{
    public partial class Trade
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.LinkButton linkSave;

        protected global::System.Web.UI.WebControls.TextBox txtTName;

        protected global::System.Web.UI.WebControls.TextBox txtSort;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.GridView GvCompanyConfig;
    }
}
