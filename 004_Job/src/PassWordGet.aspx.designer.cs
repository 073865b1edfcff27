namespace Job
{
    public partial class PassWordGet
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected WebTop Head2;
        protected global::System.Web.UI.WebControls.TextBox txtEmiail;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.LinkButton btnOk;
        protected WebFoot Buttom1;
    }
}
