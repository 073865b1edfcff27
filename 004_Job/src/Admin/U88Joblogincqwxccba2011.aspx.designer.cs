namespace Job.Admin
{
    public partial class U88Joblogincqwxccba2011
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txt_UserName;
        protected global::System.Web.UI.WebControls.TextBox txt_Password;
        protected global::System.Web.UI.WebControls.TextBox txt_CheckCode;
        protected global::System.Web.UI.WebControls.ImageButton ibut_Login;
    }
}
