namespace Job.Personal
{
    public partial class Personal_AccountPassword
    {
        protected global::Job.Personal.UserControl.Top Top1;
        protected global::System.Web.UI.HtmlControls.HtmlForm formEditPwd;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtOldPwd;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtNewPwd;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::Job.Personal.UserControl.Bottom Bottom1;
    }
}
