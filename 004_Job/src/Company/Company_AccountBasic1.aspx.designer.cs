namespace Job.Company
{
    public partial class Company_AccountBasic1
    {
        protected global::Job.Company.UserControl.Top Head;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spCompanyPorperty;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCompanyPorperty;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spCalling;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCalling;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selSize;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selArea;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selArea1;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selArea2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAddress;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtBus;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtHomePage;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtInfo;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtLinkPerson;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkLinkPerson;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtLinkPhone;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkLinkPhone;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtOther;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmail;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkEmail;
        protected global::Job.Company.UserControl.Bottom btom;
    }
}
