/*
 * Admin page that lists roles from Bzp_Role in a paged grid and deletes the rows whose checkboxes
 * are ticked. GetRes binds the pager's current page. It runs only from the pager's PageChanged
 * event, because the first-load block is empty. Deletion logs each removed role with the current
 * user, the time, the role name from the second cell and the client IP, then redirects back to
 * this page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Job.Common;
using zp_Biz;
using zp_Model;

namespace Job.Admin.Sys
{
    public partial class RoleManage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);

            if (!IsPostBack)
            {
                

            }
        }

        private void GetRes()
        {
            Bzp_Role zp = new Bzp_Role();
            DataSet ds = zp.Getds();
            DataView dv = new DataView();
            dv = ds.Tables[0].DefaultView;
            // The pager gets the full row count so it can work out how many pages there are. The
            // PagedDataSource then cuts out the page to show.
            PageRole.RecordCount = dv.Count;
            PagedDataSource objPds = new PagedDataSource();
            objPds.DataSource = dv;
            objPds.AllowPaging = true;
            // AspNetPager counts pages from 1 and PagedDataSource counts from 0, so pager page 3
            // maps to index 2.
            objPds.CurrentPageIndex = PageRole.CurrentPageIndex - 1;
            objPds.PageSize = PageRole.PageSize;
            GvRole.DataSource = objPds;
            GvRole.DataBind();
            ds.Tables[0].Dispose();

        }

        protected void PageRole_PageChanged(object sender, EventArgs e)
        {
            GetRes();
        }

        //删除角色

        protected void linkDel_Click(object sender, EventArgs e)
        {
            Bzp_Role zp = new Bzp_Role();

            foreach (GridViewRow gr in GvRole.Rows)
            {
                // The checkbox and the hidden role id are both found in the row's first cell. Rows
                // without a checkbox, or with it unticked, are left alone.
                CheckBox cb = (CheckBox)gr.Cells[0].FindControl("CheckSingle");
                HiddenField hidid = (HiddenField)gr.Cells[0].FindControl("hidid");
                if (cb != null && cb.Checked)
                {
                    // The role whose hidden id is "1" is never deleted here, even when ticked.
                    if (hidid.Value != "1")
                    {
                        zp.Delete(int.Parse(hidid.Value));
                        Bzp_Log.Instance.Add(global::Job.Common.Config.GetUserName(), DateTime.Now.ToString(), "删除了角色" + gr.Cells[1].Text, SoftClass.Instance.GetClientIP());
                    }
                }
            }
            Response.Write("<script>alert('删除成功!');</script>");
            Response.Redirect("RoleManage.aspx");
        }


    }
}
