using System;
using System.Web.UI.WebControls;
using zp_Biz;

namespace Job.Admin.Info
{
    /// <summary>
    /// 资讯列表：列出、删除资讯
    /// </summary>
    public class InfoManage : System.Web.UI.Page
    {
        protected Repeater rptInfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);
            if (!IsPostBack)
            {
                rptInfo.DataSource = new Bzp_Info().GetList();
                rptInfo.DataBind();
            }
        }

        protected void rptInfo_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            new Bzp_Info().Delete(e.CommandArgument.ToString());
            Response.Write("<script>alert('删除成功!');window.location='InfoManage.aspx';</script>");
        }
    }
}
