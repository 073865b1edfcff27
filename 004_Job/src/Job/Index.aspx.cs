/*
 * Job list page that pages through released jobs with two AspNetPager controls given the same
 * count. Bind reads the page number from the request and fetches that page of jobs, excluding
 * those whose IsLock is 2. It then binds the first table to repJob. Page_Load is empty, so Bind
 * runs only from the AspNetPager_PageChanged handler. Des and City are public helpers that
 * repeater markup can call for each row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
namespace Job.Job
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
            // Request["page"] looks through the query string, form, cookies and server variables.
            // When the value is absent, the first page is requested.
            string pageIndex = (Request["page"] == null) ? "1" : Request["page"];
            zp_Biz.zp_ReleaseJobBiz r = new zp_Biz.zp_ReleaseJobBiz();
            string where = " and r.IsLock<>2  ";
            DataSet ds =  r.GetReleasePage(where,pageIndex,AspNetPager.PageSize.ToString(),
                out recordCount);
            // Caps the count at 500, so the pager never offers more pages than that allows; with a
            // page size of 20, 800 matches still show 25 pages.
            if (recordCount > 500) recordCount = 500;
            AspNetPager.RecordCount = recordCount;
            // {0} is replaced by the page number, so page 3 links to JobList_3.html. Both pagers
            // get the same count and pattern so they stay in step.
            AspNetPager.UrlRewritePattern = "JobList_{0}.html";
            AspNetPagerTop.RecordCount = recordCount;
            AspNetPagerTop.UrlRewritePattern = "JobList_{0}.html"; 
            repJob.DataSource = ds.Tables[0];
            repJob.DataBind();
            // The table is disposed only after DataBind has built the repeater items from its
            // rows.
            ds.Tables[0].Dispose();
        }

        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            Bind();
        }
        /// <summary>
        /// 去除职位描述中的html
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public string Des(object o)
        {
            // Calls o.ToString() first, so o must not be null. The HtmlStr result is then passed
            // to ToLenSubString with a length of 130.
            return global::Job.Common.ConvertHelper.ToLenSubString(global::Job.Common.StringHelper.HtmlStr(o.ToString()), 130);
        }
        /// <summary>
        /// 获取地区
        /// </summary>
        /// <returns></returns>
        public string City(object o1, object o2, object o3)
        {
            // Each argument is converted with ConvertHelper.ToInt32 and matched against entry IDs
            // in the cached city list.
            List<zp_Model.MBasicTable> list = zp_Biz.BasicTableBiz.Instance.GetCityListCache();
            List<zp_Model.MBasicTable> list1 = list.Where(p => p.ID == global::Job.Common.ConvertHelper.ToInt32(o1)).ToList();
            List<zp_Model.MBasicTable> list2 = list.Where(p => p.ID == global::Job.Common.ConvertHelper.ToInt32(o2)).ToList();
            List<zp_Model.MBasicTable> list3 = list.Where(p => p.ID == global::Job.Common.ConvertHelper.ToInt32(o3)).ToList();
            // The last argument wins when it matches, then the second, then the first. E.g. with
            // o1=1, o2=20, o3=0 and no entry with ID 0, it returns the name of entry 20. When none
            // match, it returns an empty string.
            if (list3.Count > 0) return list3[0].Name;
            else if (list2.Count > 0) return list2[0].Name;
            else if (list1.Count > 0) return list1[0].Name;
            return "";
        }
    }
}
