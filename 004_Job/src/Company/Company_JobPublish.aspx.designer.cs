namespace Job.Company
{
    public partial class Company_JobPublish
    {
        protected global::Job.Company.UserControl.Top Head;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtJobName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selJob;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selJobSort;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selWn;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selArea;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selArea1;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selArea2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEndTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtPeopleNum;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAge;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAge1;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selMoney;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selExp;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selQua;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selLan;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selLq;
        protected global::Job.Company.UserControl.Bottom btom;
    }
}
