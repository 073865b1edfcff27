/*
 * Lists the jobs of one industry, chosen by the tid query value. On first load, GetTradeID checks
 * tid with IsExistTradeID and puts the industry name in typeName. A missing, non-numeric or
 * unknown tid redirects to /Error.aspx?id=4. Jobs are loaded in GetTradeByID only from the pager's
 * PageChanged event, which binds repJob and sets up both pagers. Des and City are public
 * formatting helpers for the bound rows.
 */
using System;
using System.Data;
using zp_Biz;
using zp_Model;

using System.Linq;
using Job.Common;


namespace Job.Job
{
using System.Linq;


    //搜索行业

    public partial class Job_SearchTrade : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the industry name returned by IsExistTradeID. It is public so the page markup can
        /// show it.
        /// </summary>
        public string typeName = "";

        /// <summary>
        /// Set by GetTradeID and later used by GetTradeByID as the industry filter.
        /// </summary>
        private string tid;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) 
            {
                GetTradeID();
            }
        }

        private void GetTradeID()
       {
            try
            {
                
                zp_ReleaseJobBiz releasejob = new zp_ReleaseJobBiz();
                if (!string.IsNullOrEmpty(Request.QueryString["tid"]))
                {
                     tid = Request.QueryString["tid"].ToString();
                     // Converting to int and back normalises the value, so "007" becomes "7".
                     // Non-numeric text throws and is caught below.
                     tid = Convert.ToInt32(tid).ToString();
                   
                }
                else
                {
                    // A missing tid is checked as "0" rather than rejected at once.
                    tid = "0";
                }
                string ss =releasejob.IsExistTradeID(tid);
                if (string.IsNullOrEmpty(ss))
                {
                    Response.Redirect("/Error.aspx?id=4");
                }
                else
                {
                    typeName = ss;
                }
            }
            catch (Exception)
            {
                Response.Redirect("/Error.aspx?id=4");
            }

        }
        //根据行业的id号查出该行业下所有属于该行业的职位信息
        private void GetTradeByID()
        {
            int recordCount = 0;
            // The page number comes from the "page" request value and defaults to "1".
            string CurrentPage = Request["page"] == null ? "1" : Request["page"];
            zp_ReleaseJobBiz releasejob = new zp_ReleaseJobBiz();
            DataSet dsTrade = releasejob.GetReleaseJobByTradeID(tid, CurrentPage, AspNetPager.PageSize.ToString(), out recordCount);
            DataView dv = new DataView();
            dv = dsTrade.Tables[0].DefaultView;
            // The count is capped at 1500, so the pagers never offer more pages than that. At 20
            // per page this gives at most 75 pages.
            if (recordCount > 1500)
                recordCount = 1500;
            AspNetPager.RecordCount = recordCount;
            // Page links use a rewritten URL pattern in which {0} is replaced by the page number.
            AspNetPager.UrlRewritePattern = "/Job/Job_SearchTrade_%tid%_{0}.html";
            AspNetPagerTop.RecordCount = recordCount;
            AspNetPagerTop.UrlRewritePattern = "/Job/Job_SearchTrade_%tid%_{0}.html";
            this.repJob.DataSource = dv;
            this.repJob.DataBind();
            dsTrade.Tables[0].Dispose();
        }

        //分页属性
        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            GetTradeByID();
        }

        public string Des(object o)
        {
            // Strips HTML with HtmlStr and then shortens the result to 130 characters with
            // ToLenSubString.
            return ConvertHelper.ToLenSubString(StringHelper.HtmlStr(o.ToString()), 130);
        }

        /// <summary>
        /// 显示发布城市
        /// </summary>
        public string City(object o1, object o2, object o3)
        {

            // The three ids are looked up in the cached city list.
            var citys = BasicTableBiz.Instance.GetCityListCache();
            var sq = citys.Where(p => p.ID == ConvertHelper.ToInt32(o1)).ToList();
            var sq1 = citys.Where(p => p.ID == ConvertHelper.ToInt32(o2)).ToList();
            var sq2 = citys.Where(p => p.ID == ConvertHelper.ToInt32(o3)).ToList();

            // The most specific match wins: o3 first, then o2, then o1, and an empty string when
            // none match. For example, if o3 matches no city but o2 does, o2's name is returned.
            if (sq2.Count > 0) 
            {
                return sq2[0].Name;
            }
            else if (sq1.Count > 0) 
            {
                return sq1[0].Name;
            }
            else if (sq.Count > 0) 
            {
                return sq[0].Name;
            }
            return "";
        }
    }
}
