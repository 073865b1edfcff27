/*
 * Lists company user accounts whose Status is 0 for an administrator, lets them search by keyword
 * or by a day value, and lets them delete the accounts ticked in the grid. Page_Load checks admin
 * access with ValidatorPage.CheakAdmin and then reads the keyword from the query string.
 * PageAspx_PageChanged calls GetRes, which fetches, filters and pages the rows into GvCompany.
 * linkSearch_Click sends the keyword back through the query string, which GetConditon reads on the
 * next request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data;
using zp_Biz;
using Job.Common;

namespace Job.Admin.User
{
    public class CompanyAudit : Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtSearch;
        protected System.Web.UI.WebControls.LinkButton linkSearch;
        protected System.Web.UI.WebControls.LinkButton linkDel1;
        protected System.Web.UI.WebControls.GridView GvCompany;
        protected Wuqi.Webdiyer.AspNetPager PageAspx;
        protected System.Web.UI.WebControls.LinkButton linkDel;

        #region 自定义函数
        /// <summary>
        /// Holds the URL-decoded keyword from the query string; when it is empty, GetRes asks for
        /// the unfiltered list.
        /// </summary>
        public string ViewKey = "";

        private void GetConditon()
        {
            if (!string.IsNullOrEmpty(Request.QueryString["ViewKey"]))
            {
                ViewKey = HttpUtility.UrlDecode(Request.QueryString["ViewKey"]);
                // The box is filled only on the first load, so text typed before a postback is
                // still there when linkSearch_Click reads it.
                if (!IsPostBack) txtSearch.Text = ViewKey;
            }
        }
        private void GetRes()
        {
            Bzp_User ac = new Bzp_User();
            DataSet ds = new DataSet();
            if (string.IsNullOrEmpty(ViewKey))
            {
                ds = ac.SelectComByCon();
            }
            else
            {
                ds = ac.SelectComByCon(ViewKey);
            }
            // A day parameter in the URL replaces the result of the keyword query, whether or not
            // a keyword was given.
            if (Request.QueryString["day"] != null)
            {
                ds = ac.SelectComByConDay(Request.QueryString["day"]);
            }

            DataView sdv = new DataView();

            // Clone copies only the schema, and Select keeps only rows with Status=0, so the bound
            // table holds just those rows.
            DataTable dtComputerlocal = ds.Tables[0].Clone();
            DataRow[] drs = ds.Tables[0].Select("Status=0");
            drs.CopyToDataTable(dtComputerlocal, LoadOption.OverwriteChanges);

            sdv = dtComputerlocal.DefaultView;

            // The pager total is the filtered row count, not the size of the whole result set.
            PageAspx.RecordCount = sdv.Count;
            PagedDataSource objPds = new PagedDataSource();
            objPds.DataSource = sdv;
            objPds.AllowPaging = true;
            // AspNetPager pages start at 1 and PagedDataSource pages start at 0, so pager page 3
            // becomes index 2.
            objPds.CurrentPageIndex = PageAspx.CurrentPageIndex - 1;
            objPds.PageSize = PageAspx.PageSize;
            GvCompany.DataSource = objPds;
            GvCompany.DataBind();
            ds.Tables[0].Dispose();
        }
        #endregion

        #region 控件事件
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);
            GetConditon();
        }
        protected void PageAspx_PageChanged(object sender, EventArgs e)
        {
            GetRes();
        }
       #endregion

        #region 处理和删除用户

        protected void linkDel_Click(object sender, EventArgs e)
        {
            bool str = false;
            zp_Biz.Bzp_User yuu = new zp_Biz.Bzp_User();
            // Each checked row overwrites str, so the success alert depends only on the last
            // delete; if no box is checked, str stays false and the page redirects with no alert.
            for (int i = 0; i < GvCompany.Rows.Count; i++)
            {
                CheckBox c = (CheckBox)GvCompany.Rows[i].Cells[0].FindControl("CheckSingle");
                if (c.Checked)
                {
                    HiddenField h = (HiddenField)GvCompany.Rows[i].Cells[0].FindControl("hidid");
                    str = yuu.Delete_User(h.Value);
                }
            }
            if (str)
                Response.Write("<script>alert('操作成功!');window.location='CompanyUser.aspx';</script>");
            else
                Response.Write("<script>window.location='CompanyUser.aspx';</script>");
        }
        #endregion

        #region 搜索用户

        protected void linkSearch_Click(object sender, EventArgs e)
        {
            // The encoding here matches the UrlDecode in GetConditon, so a keyword with spaces or
            // symbols comes back unchanged.
            Response.Redirect("CompanyAudit.aspx?ViewKey=" + HttpUtility.UrlEncode(txtSearch.Text));
        }
        #endregion

    }
    
}
