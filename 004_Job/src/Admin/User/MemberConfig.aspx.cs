using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using zp_Biz;
using zp_Model;
namespace Job.Admin.User
{
    /// <summary>
    /// 会员配置
    /// </summary>
    public partial class MemberConfig : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);
            if (!IsPostBack)
            {
                List<Mzp_CompanyConfig> mlist = Bzp_CompanyConfig.Instance.Get();
                GvCompanyConfig.DataSource = mlist;
                GvCompanyConfig.DataBind();
            }
        }

        protected void linkSave_Click(object sender, EventArgs e)
        {
              Bzp_CompanyConfig biz = Bzp_CompanyConfig.Instance;
              Mzp_CompanyConfig model = new Mzp_CompanyConfig();
              foreach (GridViewRow gv in GvCompanyConfig.Rows)
              {
                  HiddenField hid = (HiddenField)gv.Cells[0].FindControl("hidid");
                  TextBox txt1 = (TextBox)gv.Cells[1].FindControl("txt1");
                  TextBox txt2 = (TextBox)gv.Cells[2].FindControl("txt2");
                  TextBox txt3 = (TextBox)gv.Cells[3].FindControl("txt3");
                  TextBox txt4 = (TextBox)gv.Cells[4].FindControl("txt4");
                  TextBox txt5 = (TextBox)gv.Cells[5].FindControl("txt5");
                  TextBox txt6 = (TextBox)gv.Cells[6].FindControl("txt6");
                  TextBox txt7 = (TextBox)gv.Cells[7].FindControl("txt7");

                  Response.Write(hid.Value);
                  model.ID = int.Parse(hid.Value);
                  model.UserType = txt1.Text.Trim();
                  model.UserPay = txt2.Text.Trim();
                  model.ReleaseJobs = int.Parse(txt3.Text.Trim());
                  model.ResumeBrowse = int.Parse(txt4.Text.Trim());
                  model.TalentPool = int.Parse(txt5.Text.Trim());
                  model.Interview = int.Parse(txt6.Text.Trim());
                  model.ResumeDown = global::Job.Common.ConvertHelper.ToInt32(txt7.Text);
                  biz.Update(model);
              }
              Response.Write("<script>alert('保存成功!');window.location='/Admin/User/MemberConfig.aspx';</script>");
        }
    }
}
