namespace Job.Personal.UserControl
{
    public partial class Index_Account
    {
        protected global::System.Web.UI.WebControls.Image img_Photo;
        protected global::System.Web.UI.WebControls.Label labName;
        protected global::System.Web.UI.WebControls.Label mobile;
        protected global::System.Web.UI.WebControls.Label labTele;
        protected global::System.Web.UI.WebControls.Label email;
    }
}
