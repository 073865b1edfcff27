namespace Job.Personal
{
    public partial class Personal_Left
    {
        protected global::System.Web.UI.WebControls.Literal litLeftImage;
    }
}
