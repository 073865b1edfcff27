/*
 * Lists messages in a paged grid and deletes the checked rows in one batch call. bind reads the
 * message list, sets the pager's record count and binds one page of rows through a
 * PagedDataSource, and the pager's PageChanged event calls it. linkDel_Click walks the grid rows
 * and passes the checked ids to DeleteList.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Job.Admin.Sys
{
    public partial class Message : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void linkDel_Click(object sender, EventArgs e)
        {
            global::Job.BLL.Zp_MessageBLL BLL = new global::Job.BLL.Zp_MessageBLL();
            var ids = "";
            foreach (GridViewRow gr in this.GvAd.Rows)
            {
                CheckBox rb = (CheckBox)gr.Cells[0].FindControl("CheckSingle"); //获得行中包含的CheckBox
                HiddenField hidid = (HiddenField)gr.Cells[0].FindControl("hidid");
                if (rb != null && rb.Checked)
                {
                    // The hidden ids of checked rows are joined with commas, so rows holding 3 and
                    // 7 give "3,7".
                    if (ids == "")
                        ids = hidid.Value;
                    else
                        ids = ids + "," + hidid.Value;
                }
            }

            if (ids != "")
                BLL.DeleteList(ids);

            // The alert and reload also run when no row was checked.
            Response.Write("<script>alert('删除成功!');window.location='Message.aspx';</script>");
        }

        protected void PageAspx_PageChanged(object sender, EventArgs e)
        {
            bind();
        }

        private void bind()
        {
            global::Job.BLL.Zp_MessageBLL BLL = new global::Job.BLL.Zp_MessageBLL();
            DataTable dt = BLL.GetList("").Tables[0];
            PageAspx.RecordCount = dt.Rows.Count;
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = dt.DefaultView;
            pds.AllowPaging = true;
            // The pager counts pages from 1 and PagedDataSource counts from 0, so pager page 3
            // selects index 2.
            pds.CurrentPageIndex = this.PageAspx.CurrentPageIndex - 1;
            pds.PageSize = this.PageAspx.PageSize;
            this.GvAd.DataSource = pds;
            this.GvAd.DataBind();
        }
    }
}
