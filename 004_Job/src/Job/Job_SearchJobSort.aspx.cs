/*
 * Shows the job postings that belong to one job category, identified by the sid request value.
 * Page_Load first checks sid with IsExistSortID, storing the returned category name in typeName or
 * redirecting to the error page. It then looks up the first job linked to that category. Results
 * are bound to the repeater by GetSortByID, which runs from the pager's PageChanged event. Two
 * pagers, top and bottom, share one record count and one URL pattern. Des and City are public
 * helpers that format each repeated row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;
using System.Data.SqlClient;
using System.Data;
using zp_Biz;
using zp_Model;

namespace Job.Job
{
    public class Job_SearchJobSort : Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Job.UserControl.ComSearchTop headtop;
        protected Wuqi.Webdiyer.AspNetPager AspNetPagerTop;
        protected Repeater repJob;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager;
        protected WebFoot buttomfoot;

        protected void Page_Load(object sender, EventArgs e)
        {
            GetSortID();
            GetJID();
        }


        #region 获取默认职位
        private String GetJID()
        {
            // jid is reset first, so it stays "0" when the category has no linked job.
            jid = "0";
            string name = "";
            // The category id goes in through the @sid parameter rather than being joined into the
            // SQL text.
            string strsql = "select zp_JobSort.job_ID, zp_Job.job_Name from [zp_JobSort], [zp_Job] where zp_JobSort.sort_ID=@sid and zp_Job.job_ID=zp_JobSort.job_ID";
            SqlConnection con = new SqlConnection(Config.GetConnectionString());
            con.Open();
            SqlCommand cmd = new SqlCommand(strsql, con);
            cmd.Parameters.AddWithValue("@sid", sid);
            SqlDataReader reader = cmd.ExecuteReader();
            // Only the first returned row is read; any further jobs in the category are ignored.
            if (reader.Read())
            {
                jid = reader["job_ID"].ToString();
                name = reader["job_Name"].ToString();
            }
            reader.Close();
            reader.Dispose();
            cmd.Dispose();
            con.Close();
            con.Dispose();
            return jid;
        }

        #endregion

        public String typeName = "";
        private string jid;
        private string sid;


        #region 检查职位类别ID是否合法
        private void GetSortID()
        {
            try
            {
                sid = Request["sid"];
                zp_ReleaseJobBiz vga = new zp_ReleaseJobBiz();
                string a = vga.IsExistSortID(sid);
                // A null or empty name counts as an unknown category, and so does any exception
                // thrown by the lookup; both go to the same error page.
                if (string.IsNullOrEmpty(a))
                {
                    Response.Redirect("/Error.aspx?id=4");
                }
                else
                {
                    typeName = a;
                }
            }
            catch (Exception)
            {
                Response.Redirect("/Error.aspx?id=4");
            }
        }
        #endregion

        #region 按职位类别ID搜索

        private void GetSortByID()
        {
            int count = 0;
            // When there is no page value the first page is requested; the value is passed on as a
            // string.
            string Page = (Request["page"] == null) ? "1" : Request["page"];
            zp_ReleaseJobBiz mm = new zp_ReleaseJobBiz();
            // The out value count is the total number of matches, not the number of rows on this
            // page.
            DataSet num = mm.GetReleaseJobBySortID(sid, Page, AspNetPager.PageSize.ToString(), out count);
            DataView lj;
            lj = num.Tables[0].DefaultView;
            num.Tables[0].Dispose();
            // The pagers never offer more than 1500 records, however many jobs match.
            if (count > 1500) count = 1500;
            AspNetPager.RecordCount = count;
            // In the pager URL pattern, {0} is the page number, so the links take the form
            // Job_SearchJobSort_%sid%_2.html.
            AspNetPager.UrlRewritePattern = "/Job/Job_SearchJobSort_%sid%_{0}.html";
            AspNetPagerTop.RecordCount = count;
            AspNetPagerTop.UrlRewritePattern = "/Job/Job_SearchJobSort_%sid%_{0}.html";
            repJob.DataSource = lj;
            repJob.DataBind();
            lj.Dispose();
        }
        #endregion

        #region 自定义方法
        public string Des(object o)
        {
            // The text goes through HtmlStr and is then cut to 130 by ToLenSubString.
            return o.ToString().HtmlStr().ToLenSubString(130);
        }
        public string City(object o1, object o2, object o3)
        {
            List<MBasicTable> oo = BasicTableBiz.Instance.GetCityListCache();
            List<MBasicTable> o = oo.Where(p => p.ID == o1.ToInt32()).ToList();
            List<MBasicTable> o4 = oo.Where(p => p.ID == o2.ToInt32()).ToList();
            List<MBasicTable> o5 = oo.Where(p => p.ID == o3.ToInt32()).ToList();
            // The most specific match wins: o3 is tried first, then o2, then o1. For example, if
            // o3 is not in the cached city list but o2 is, o2's name is returned; if none of the
            // three match, an empty string is returned.
            if (o5.Count > 0)
                return o5[0].Name;
            else
                if (o4.Count > 0)
                    return o4[0].Name;
                else
                    if (o.Count > 0)
                        return o[0].Name;
                    else
                        return "";
        }
        #endregion

        #region 分页
        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            // This is the only place the job list is fetched and bound.
            GetSortByID();
        }
        #endregion
    }
}
