namespace Job.Admin.User
{
    public partial class RecruitEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.LinkButton likSave;

        protected global::System.Web.UI.WebControls.TextBox txtName;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.TextBox txtComName;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.UpdatePanel UpdatePanel4;

        protected global::System.Web.UI.WebControls.DropDownList drpJob;

        protected global::System.Web.UI.WebControls.DropDownList drpJobSort;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;

        protected global::System.Web.UI.WebControls.RadioButtonList radWorkNature;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEndTime;

        protected global::System.Web.UI.WebControls.TextBox txtNumber;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;

        protected global::System.Web.UI.WebControls.TextBox txtDes;

        protected global::System.Web.UI.WebControls.DropDownList drpMoney;

        protected global::System.Web.UI.WebControls.TextBox txtDeal;

        protected global::System.Web.UI.WebControls.DropDownList drpExp;

        protected global::System.Web.UI.WebControls.DropDownList drpQua;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAge;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAge1;

        protected global::System.Web.UI.WebControls.DropDownList drpLan;

        protected global::System.Web.UI.WebControls.DropDownList drpLq;

        protected global::System.Web.UI.WebControls.TextBox txtRest;

        protected global::System.Web.UI.WebControls.Label labPhone;

        protected global::System.Web.UI.WebControls.Label labEmail;

        protected global::System.Web.UI.WebControls.Button BtnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
