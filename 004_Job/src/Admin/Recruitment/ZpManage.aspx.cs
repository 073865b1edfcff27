using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Wuqi.Webdiyer;
using zp_Biz;
using zp_Model;
namespace Job.Admin.Recruitment
{
    /// <summary>
    /// 网络招聘会管理
    /// </summary>
    public partial class ZpManage : System.Web.UI.Page
    {
        private Bzp_ZhaoPinHui biz;
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);
            if (!IsPostBack)
            {
                
            }
        }

        protected void linkDel_Click(object sender, EventArgs e)
        {
            biz = new Bzp_ZhaoPinHui();
            foreach (GridViewRow gv in GvAd.Rows)
            {
                CheckBox didSingle = (CheckBox)gv.Cells[0].FindControl("CheckSingle");
                HiddenField hid = (HiddenField)gv.Cells[0].FindControl("hidid");
                if ((didSingle != null && didSingle.Checked))
                {
                    biz.Delete(hid.Value);
                }
            }
            Response.Write("<script>alert('删除成功!');</script>");
            Response.Redirect("ZpManage.aspx");
        }

        protected void PageAspx_PageChanged(object sender, EventArgs e)
        {
            this.bind();
        }
        private void bind()
        {
            biz = new Bzp_ZhaoPinHui();
            List<Mzp_ZhaoPinHui> list = biz.GetList();
            this.PageAspx.RecordCount = list.Count;
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = list;
            pds.AllowPaging = true;
            pds.CurrentPageIndex = PageAspx.CurrentPageIndex - 1;
            pds.PageSize = PageAspx.PageSize;
            GvAd.DataSource = pds;
            GvAd.DataBind();
        }
    }
}
