/*
 * Résumé list page built the same way as the job list. Bind fetches one page from
 * zp_ResumeBiz.GetPageResume using the page request value and the pager size, caps the count at
 * 400 and binds the first table to repJob. Page_Load is empty, so binding happens only through
 * AspNetPager_PageChanged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Job.Resume
{
    public class Index : System.Web.UI.Page
    {
        protected WebTop headtop;
        protected HtmlForm form1;
        protected Wuqi.Webdiyer.AspNetPager AspNetPagerTop;
        protected Repeater repJob;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager;
        protected WebFoot buttomfoot;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        private void Bind()
        {
            int recordCount = 0;
            string pageIndex = (Request["page"] == null) ? "1" : Request["page"];
            zp_Biz.zp_ResumeBiz bs = new zp_Biz.zp_ResumeBiz();
            DataSet ds = bs.GetPageResume(pageIndex, AspNetPager.PageSize.ToString(), out recordCount);
            // With a page size of 20, any count above 400 still gives at most 20 pages.
            if (recordCount > 400) recordCount = 400;
            AspNetPager.RecordCount = recordCount;
            // This pattern is rooted at /Resume, so page 4 links to /Resume/ResumeList_4.html from
            // any path.
            AspNetPager.UrlRewritePattern = "/Resume/ResumeList_{0}.html";
            AspNetPagerTop.RecordCount = recordCount;
            AspNetPagerTop.UrlRewritePattern = "/Resume/ResumeList_{0}.html";
            repJob.DataSource = ds.Tables[0];
            repJob.DataBind();
            ds.Tables[0].Dispose();
        }

        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            Bind();
        }
    }
}
