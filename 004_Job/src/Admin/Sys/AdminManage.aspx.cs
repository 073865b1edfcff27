using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Wuqi.Webdiyer;
using zp_Biz;
using zp_Model;
using Job.Common;
namespace Job.Admin.Sys
{
    public partial class AdminManage : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);
        }

        private void GetRes()
        {
            Bzp_Admin biz = new Bzp_Admin();
            List<Mzp_Admin> list = biz.GetList();
            this.PageAspx.RecordCount = list.Count;
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = list;
            pds.AllowPaging = true;
            pds.CurrentPageIndex = PageAspx.CurrentPageIndex - 1;
            pds.PageSize = PageAspx.PageSize;
            GvAdmin.DataSource = pds;
            GvAdmin.DataBind();
            list.Clear();
        }

        protected void linkDel_Click(object sender, EventArgs e)
        {
            Bzp_Admin biz = new Bzp_Admin();
            foreach (GridViewRow gv in GvAdmin.Rows)
            {
                CheckBox didSingle = (CheckBox)gv.Cells[0].FindControl("CheckSingle");
                HiddenField hid = (HiddenField)gv.Cells[0].FindControl("hidid");
                if ((didSingle != null && didSingle.Checked))
                {
                    if (hid.Value != "1")
                    {
                        biz.Delete(int.Parse(hid.Value));
                        Bzp_Log.Instance.Add(Config.GetUserName(), DateTime.Now.ToString(), "删除了管理员" + gv.Cells[1].Text, SoftClass.Instance.GetClientIP());
                    }
                }
            }
            Response.Write("<script>alert('删除成功!');</script>");
            Response.Redirect("AdminManage.aspx");
        }

        protected void PageAspx_PageChanged(object sender, EventArgs e)
        {
            this.GetRes();
        }
    }
}
