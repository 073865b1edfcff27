namespace Job.Admin.Recruitment
{
    public partial class ZpEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton likSave;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.DropDownList dropType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDate;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtBus;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected global::System.Web.UI.WebControls.CheckBox checkTop;
        protected global::System.Web.UI.WebControls.CheckBox checkFlash;
        protected global::System.Web.UI.WebControls.TextBox txtCount;
        protected global::System.Web.UI.WebControls.Button BtnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
