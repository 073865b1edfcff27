namespace Job.Personal
{
    public partial class Personal_AccountPassword
    {
        protected global::Job.Personal.UserControl.Top Top1;
        protected global::System.Web.UI.HtmlControls.HtmlForm formEditPwd;
        protected global::Job.Personal.UserControl.Bottom Bottom1;
    }
}
