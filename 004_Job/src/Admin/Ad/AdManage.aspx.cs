using System;
using System.Web.UI.WebControls;
using zp_Biz;

namespace Job.Admin.Ad
{
    /// <summary>
    /// 广告列表：列出、删除广告
    /// </summary>
    public class AdManage : System.Web.UI.Page
    {
        protected Repeater rptAd;

        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);
            if (!IsPostBack)
            {
                rptAd.DataSource = Bzp_AdManage.Instance.GetList();
                rptAd.DataBind();
            }
        }

        protected void rptAd_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            Bzp_AdManage.Instance.Delete(int.Parse(e.CommandArgument.ToString()));
            Response.Write("<script>alert('删除成功!');window.location='AdManage.aspx';</script>");
        }
    }
}
