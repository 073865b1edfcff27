/*
 * Lists companies along with their number of released jobs, paging the list in memory through a
 * PagedDataSource bound to repJob. Page_Load does no work itself; Bind runs from the pager's
 * PageChanged handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using zp_Biz;
using Job.Common;

namespace Job.Job
{
    public partial class FamousCompany : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        { 
        }

        private void Bind()
        {
            string cpage = Request["page"] == null ? "1" : Request["page"];
            zp_ReleaseJobBiz rel = new zp_ReleaseJobBiz();

            // Fetches job rows joined to their company, passing "200" to the business layer; the
            // grouping below reduces them to one row per company.
            List<zp_Model.MCompanyAndJob> li = rel.GetReleaseJobTopCom("200");
            // Groups on ID, name and photo together; Number counts the job rows in each group.
            var sumRecords = from p in li
                             group p by new { p.Com_ID, p.Com_Name, p.Photo } into g
                             select new { Com_ID = g.Key.Com_ID, Number = g.Count(), Com_Name = g.Key.Com_Name, Photo = g.Key.Photo };
            var tt = sumRecords.ToList();
            // Both pagers get the same count and rewrite pattern so their links agree.
            AspNetPager.RecordCount = sumRecords.Count();
            AspNetPager.UrlRewritePattern = "FamousCompany_{0}.html";
            AspNetPagerTop.RecordCount = sumRecords.Count(); 
            AspNetPagerTop.UrlRewritePattern = "FamousCompany_{0}.html";
            PagedDataSource pd = new PagedDataSource();
            pd.DataSource = tt;
            pd.AllowPaging = true;
            // The page value is 1-based, so page 3 becomes index 2; any value at or below 1 gives
            // index 0.
            pd.CurrentPageIndex = Math.Max(0, ConvertHelper.ToInt32(cpage) - 1);
            pd.PageSize = AspNetPager.PageSize;

            repJob.DataSource = pd;
            repJob.DataBind();
        }



        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            Bind();
        }

    }
}
