namespace Job.Company
{
    public partial class Company_AppInterview
    {
        protected global::Job.Company.UserControl.Top Head;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidper;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidres;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl resTable;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selJob;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEndTime;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtInfo;
        protected global::Job.Company.UserControl.Bottom btom;
    }
}
