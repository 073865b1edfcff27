namespace Job.Personal
{
    public partial class Personal_DeleteJobFavorite
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
