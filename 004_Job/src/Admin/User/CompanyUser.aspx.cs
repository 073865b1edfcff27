/*
 * Searches, pages through, deletes and resets passwords for accounts shown in the GvCompany grid.
 * The search term travels in the ViewKey query string: linkSearch_Click encodes it into a
 * redirect, and GetConditon reads it back on the next load. GetRes picks a data set from the
 * search term or a day filter, keeps the rows with Status=1 and binds one page through the pager.
 * The delete and reset handlers both act on the hidden id of each checked row and then reload the
 * page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Job.Common;

namespace Job.Admin.User
{
    public partial class CompanyUser : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the decoded search term for this request, and stays empty when the query string
        /// carries none.
        /// </summary>
        public string ViewKey = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);

            GetConditon();
        }

        private void GetConditon()
        {
            if (!String.IsNullOrEmpty(Request.QueryString["ViewKey"]))
            {
                ViewKey = HttpUtility.UrlDecode(Request.QueryString["ViewKey"]);
                // The box is filled only on the first load, so text typed before a postback is
                // kept.
                if (!IsPostBack) this.txtSearch.Text = ViewKey;
            }
        }

        private void GetRes()
        {
            zp_Biz.Bzp_User BLL = new zp_Biz.Bzp_User();
            DataSet ds = new DataSet();
            if (String.IsNullOrEmpty(ViewKey))
                ds = BLL.SelectComByCon();
            else
                ds = BLL.SelectComByCon(ViewKey);

            // A day query value replaces whichever search result was chosen above, even when
            // ViewKey is set.
            if (Request.QueryString["day"] != null)
                ds = BLL.SelectComByConDay(Request.QueryString["day"]);

            DataView dvu = new DataView();
            dvu = ds.Tables[0].DefaultView;
            DataTable dt = ds.Tables[0].Clone();
            // Rows are filtered by copying the matches into an empty clone with the same columns,
            // so the grid and the record count see only Status=1 rows.
            DataRow[] r = ds.Tables[0].Select("Status=1");
            System.Data.DataTableExtensions.CopyToDataTable(r, dt, LoadOption.OverwriteChanges);
            dvu = dt.DefaultView;

            this.PageAspx.RecordCount = dvu.Count;
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = dvu;
            pds.AllowPaging = true;
            pds.CurrentPageIndex = this.PageAspx.CurrentPageIndex - 1;
            pds.PageSize = this.PageAspx.PageSize;
            this.GvCompany.DataSource = pds;
            this.GvCompany.DataBind();
            ds.Tables[0].Dispose();
        }

        protected void PageAspx_PageChanged(object sender, EventArgs e)
        {
            GetRes();
        }

        protected void linkDel_Click(object sender, EventArgs e)
        {
            bool flg = false;
            zp_Biz.Bzp_User BLL = new zp_Biz.Bzp_User();
            for (int i = 0; i < GvCompany.Rows.Count; i++)
            {
                CheckBox rb = (CheckBox)GvCompany.Rows[i].Cells[0].FindControl("CheckSingle"); //获得行中包含的CheckBox
                if (rb.Checked)
                {
                    HiddenField hidid = (HiddenField)GvCompany.Rows[i].Cells[0].FindControl("hidid");

                    // flg keeps only the result for the last checked row: if the first delete
                    // succeeds and the second fails, no success alert is shown.
                    flg = BLL.Delete_User(hidid.Value);
                }
            }

            if (flg) Response.Write("<script>alert('操作成功!');window.location='CompanyUser.aspx';</script>");
            else Response.Write("<script>window.location='CompanyUser.aspx';</script>");
        }

        protected void linkSearch_Click(object sender, EventArgs e)
        {
            Response.Redirect("CompanyUser.aspx?ViewKey=" + HttpUtility.UrlEncode(txtSearch.Text));
        }

        protected void linPassRes_Click(object sender, EventArgs e)
        {
            bool flg = false;
            zp_Biz.Bzp_User BLL = new zp_Biz.Bzp_User();
            for (int i = 0; i < GvCompany.Rows.Count; i++)
            {
                CheckBox rb = (CheckBox)GvCompany.Rows[i].Cells[0].FindControl("CheckSingle"); //获得行中包含的CheckBox
                if (rb.Checked)
                {
                    HiddenField hidid = (HiddenField)GvCompany.Rows[i].Cells[0].FindControl("hidid");

                    // The password of each checked account becomes the MD5 of 123456, which is the
                    // value the success alert reports.
                    flg = BLL.ResetPassword(hidid.Value, SoftClass.Instance.MD5("123456"));
                }
            }

            if (flg) Response.Write("<script>alert('操作成功,初始密码为:123456!');window.location='CompanyUser.aspx';</script>");
            else Response.Write("<script>window.location='CompanyUser.aspx';</script>");
        }
    }
}
