namespace Job.Personal.UserControl
{
    public partial class Index_Position
    {
        protected global::System.Web.UI.WebControls.Literal lb_Interview;
        protected global::System.Web.UI.WebControls.Literal lb_JobAppList;
        protected global::System.Web.UI.WebControls.Literal lb_JobFavorite;
    }
}
