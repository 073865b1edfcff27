namespace Job
{
    public partial class AdvanceSearch
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected WebTop Head1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidindustry;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidJobSort0;
        protected global::System.Web.UI.WebControls.DropDownList drpTrade0;
        protected global::System.Web.UI.WebControls.TextBox txtSearchR;
        protected global::System.Web.UI.WebControls.DropDownList drpQua;
        protected global::System.Web.UI.WebControls.DropDownList drpExp;
        protected global::System.Web.UI.WebControls.DropDownList drpMoney;
        protected global::System.Web.UI.WebControls.DropDownList drpDate;
        protected global::System.Web.UI.WebControls.RadioButtonList radJN;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton drpJob;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidper;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton drpJobper0;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidpersort;
        protected global::System.Web.UI.WebControls.DropDownList drpTrade;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
        protected WebFoot Buttom1;
    }
}
