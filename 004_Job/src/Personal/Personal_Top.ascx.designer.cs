namespace Job.Personal
{
    public partial class Personal_Top
    {
        protected global::System.Web.UI.WebControls.LinkButton btnExit;
    }
}
