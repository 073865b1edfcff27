using System;
using System.Data;
using System.Web.UI.WebControls;
using zp_Biz;
using zp_Model;

namespace Job.Admin
{
    /// <summary>
    /// 分类管理：列出、添加、修改、删除 TypeName 类的分类，保存或删除后回到 Url
    /// </summary>
    public class Kinds : System.Web.UI.UserControl
    {
        protected Repeater rptKinds;
        protected TextBox txtKindName;
        protected DropDownList dropFather;
        protected TextBox txtIdDesc;
        protected Button btnSave;

        public string TypeName { get; set; }
        public string Url { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DataTable dt = Bzp_Kinds.Instance.GetdsList(TypeName).Tables[0];
                rptKinds.DataSource = dt;
                rptKinds.DataBind();
                int fatherId = 0;
                if (!string.IsNullOrEmpty(Request.QueryString["kid"]))
                {
                    Mzp_Kinds model = Bzp_Kinds.Instance.Get(int.Parse(Request.QueryString["kid"]));
                    txtKindName.Text = model.KindName;
                    txtIdDesc.Text = model.IdDesc.ToString();
                    fatherId = model.FatherId;
                }
                DropdownListBind.BindDropTree(dt, "FatherId", "0", "ID", "KindName", dropFather, fatherId, "===顶级分类===", "0");
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            Mzp_Kinds model = new Mzp_Kinds();
            model.KindName = txtKindName.Text.Trim();
            model.FatherId = int.Parse(dropFather.SelectedValue);
            model.TypeName = TypeName;
            model.IdDesc = global::Job.Common.ConvertHelper.ToInt32(txtIdDesc.Text);
            if (string.IsNullOrEmpty(Request.QueryString["kid"]))
            {
                Bzp_Kinds.Instance.Add(model);
            }
            else
            {
                model.ID = int.Parse(Request.QueryString["kid"]);
                Bzp_Kinds.Instance.Update(model);
            }
            Response.Redirect(Url);
        }

        protected void rptKinds_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            Bzp_Kinds.Instance.Delete(int.Parse(e.CommandArgument.ToString()));
            Response.Redirect(Url);
        }
    }
}
