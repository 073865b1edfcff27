namespace Job.Personal
{
    public partial class Personal_MyResume
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Job.Personal.UserControl.Top Top1;
        protected global::System.Web.UI.WebControls.Label labName;
        protected global::System.Web.UI.WebControls.Label labResCount;
        protected global::Job.Personal.UserControl.Bottom Bottom1;
    }
}
