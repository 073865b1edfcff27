namespace Job.Admin.User
{
    public partial class PersonEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.LinkButton likSave;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RadioButton rdbSex1;
        protected global::System.Web.UI.WebControls.RadioButton rdbSex2;
        protected global::System.Web.UI.WebControls.DropDownList ddlHYZK;
        protected global::System.Web.UI.WebControls.TextBox txtBirthday;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtHight;
        protected global::System.Web.UI.WebControls.TextBox txtCountry;
        protected global::System.Web.UI.WebControls.DropDownList ddlMinZu;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList ddlJuZhu1;
        protected global::System.Web.UI.WebControls.DropDownList ddlJuZhu2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.DropDownList ddlHuKoSuoZaiDi1;
        protected global::System.Web.UI.WebControls.DropDownList ddlHuKoSuoZaiDi2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.DropDownList ddlShenFenZheng;
        protected global::System.Web.UI.WebControls.TextBox txtShenFenZheng;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.DropDownList ddlZhengZhiMianMao;
        protected global::System.Web.UI.WebControls.DropDownList ddlJiaoYuChengDu;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox txtGraduationTime;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.DropDownList ddlLianXi1;
        protected global::System.Web.UI.WebControls.TextBox txtLianXi1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.DropDownList ddlLianXi2;
        protected global::System.Web.UI.WebControls.TextBox txtLianXi2;
        protected global::System.Web.UI.WebControls.DropDownList ddlLianXi3;
        protected global::System.Web.UI.WebControls.TextBox txtLianXi3;
        protected global::System.Web.UI.WebControls.TextBox txtPost;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected global::System.Web.UI.WebControls.TextBox txtTongXunDiZhi;
        protected global::System.Web.UI.WebControls.TextBox txtZhuYe;
        protected global::System.Web.UI.WebControls.Button BtnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
