namespace Job.Message
{
    public partial class Index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected WebTop Head2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtPhone;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmail;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtareContent;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCode;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected WebFoot Buttom1;
    }
}
