namespace Job.Personal
{
    public partial class Personal_Letter
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Head Head2;
        protected Personal_LeftManagement Personal_LeftManagement1;
        protected global::System.Web.UI.WebControls.Label labCount;
        protected global::System.Web.UI.WebControls.Repeater rptLetter;
        protected global::System.Web.UI.WebControls.Label labLetter;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtContent;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected Buttom Buttom1;
    }
}
