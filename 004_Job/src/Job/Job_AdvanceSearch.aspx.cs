/*
 * Advanced job search results page. On the first request, GetAdvance reads nine criteria from the
 * query string into fields, falling back to defaults. Page_Load then echoes the keyword n into
 * txtKeyWords. GetJob passes those fields, the page number and the pager size to
 * zp_ReleaseJobBiz.AdvanceSearch, binds the result to repJob, and runs from
 * AspNetPager_PageChanged. The fields hold the parsed criteria only in requests where GetAdvance
 * ran.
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
    /// <summary>
    /// 高级搜索结果页面
    /// </summary>
    public class Job_AdvanceSearch : System.Web.UI.Page
    {
        protected WebTop headtop;
        protected HtmlForm form1;
        protected HtmlInputText txtKeyWords;
        protected Wuqi.Webdiyer.AspNetPager AspNetPagerTop;
        protected Repeater repJob;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager;
        protected WebFoot buttomfoot;

        /// <summary>
        /// Search criteria filled by GetAdvance and passed in this order to AdvanceSearch. n is the
        /// keyword text and the only one with an initializer.
        /// </summary>
        private string n = "";
        private string sid;
        private int tid;
        private int qid;
        private int eid;
        private int m;
        private int d;
        private int jid;
        private int joid;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // GetAdvance must run before the keyword box is filled, because it is what sets n.
                GetAdvance();
                txtKeyWords.Value = n;
            }           
        }
        /// <summary>
        /// 根据不同的条件搜索职位
        /// </summary>
        private void GetJob()
        {
            zp_Biz.zp_ReleaseJobBiz r = new zp_Biz.zp_ReleaseJobBiz();
            int recordCount = 0;
            // A missing page request value means the first page.
            string pageIndex = (Request["page"] == null) ? "1" : Request["page"];
            //获取数据
            DataSet ds= r.AdvanceSearch(sid,tid,n,qid,eid,m,d,jid,joid, pageIndex, AspNetPager.PageSize.ToString(), out recordCount,
                " and r.IsLock<>2 ");
            DataView mydataview = new DataView();
            mydataview = ds.Tables[0].DefaultView;
            // Caps the count at 1500; e.g. 4000 matches with a page size of 20 give both pagers 75
            // pages.
            if (recordCount > 1500) recordCount = 1500;
            AspNetPager.RecordCount = recordCount;
            AspNetPagerTop.RecordCount = recordCount;
            repJob.DataSource = mydataview;
            repJob.DataBind();
            ds.Tables[0].Dispose();
        }
        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            GetJob();
        }

        /// <summary>
        /// 去除职位描述中的html
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public string Des(object o)
        {
            // Same shortening as the job list: the HtmlStr result is cut by ToLenSubString with a
            // length of 130.
            return global::Job.Common.ConvertHelper.ToLenSubString(global::Job.Common.StringHelper.HtmlStr(o.ToString()), 130);
        }
        /// <summary>
        /// 获取地区
        /// </summary>
        /// <returns></returns>
        public string City(object o1,object o2,object o3)
        {
            List<zp_Model.MBasicTable> list = zp_Biz.BasicTableBiz.Instance.GetCityListCache();
            List<zp_Model.MBasicTable> list1 = list.Where(p => p.ID == global::Job.Common.ConvertHelper.ToInt32(o1)).ToList();
            List<zp_Model.MBasicTable> list2 = list.Where(p => p.ID == global::Job.Common.ConvertHelper.ToInt32(o2)).ToList();
            List<zp_Model.MBasicTable> list3 = list.Where(p => p.ID == global::Job.Common.ConvertHelper.ToInt32(o3)).ToList();
            // Prefers the third ID's name, then the second's, then the first's; when none of the
            // IDs exists in the cached list, it returns an empty string.
            if (list3.Count > 0) return list3[0].Name;
            else if (list2.Count > 0) return list2[0].Name;
            else if (list1.Count > 0)return list1[0].Name;
            return "";
        }

        /// <summary>
        /// 获取搜索条件
        /// </summary>
        private void GetAdvance()
        {
            // Defaults used when a criterion is missing or empty: sid is "1", n is empty, jid is 7
            // and every other number is 1.
            string id1 = "1";
            int id2 = 1;
            string id3 = "";
            int id4 = 1;
            int id5 = 1;
            int id6 = 1;
            int id7 = 1;
            int id8 = 7;
            int id9 = 1;
           
            // Values go into locals first and reach the fields only after every parse succeeds, so
            // one bad value discards the others too. E.g. tid=5&qid=abc ends with tid back at 1
            // through the catch block.
            try
            {
                if (!string.IsNullOrEmpty(Request.QueryString["sid"]))
                {
                    id1 = Request.QueryString["sid"].ToString();
                }                
                if (!string.IsNullOrEmpty(Request.QueryString["tid"]))
                {
                    // Convert.ToInt32 throws on text such as "abc" or on a value beyond the int
                    // range, which jumps to the catch block.
                    id2 = Convert.ToInt32(Request.QueryString["tid"].ToString());
                }
                if (!string.IsNullOrEmpty(Request.QueryString["n"]))
                {
                    id3 = Request.QueryString["n"].ToString();
                }
                if (!string.IsNullOrEmpty(Request.QueryString["qid"]))
                {
                    id4 = Convert.ToInt32(Request.QueryString["qid"].ToString());
                }
                if (!string.IsNullOrEmpty(Request.QueryString["eid"]))
                {
                    id5 = Convert.ToInt32(Request.QueryString["eid"].ToString());
                }
                if (!string.IsNullOrEmpty(Request.QueryString["m"]))
                {
                    id6 = Convert.ToInt32(Request.QueryString["m"].ToString());
                }
                if (!string.IsNullOrEmpty(Request.QueryString["d"]))
                {
                    id7 = Convert.ToInt32(Request.QueryString["d"].ToString());
                }
                if (!string.IsNullOrEmpty(Request.QueryString["jid"]))
                {
                    id8 = Convert.ToInt32(Request.QueryString["jid"].ToString());
                }
                if (!string.IsNullOrEmpty(Request.QueryString["joid"]))
                {
                    id9 = Convert.ToInt32(Request.QueryString["joid"].ToString());
                }
                sid = id1;
                tid = id2;
                n = id3;
                qid = id4;
                eid = id5;
                m = id6;
                d = id7;
                jid = id8;
                joid = id9;
            }
            catch
            {
                // The catch restores the same defaults as above, except that n is read again from
                // the query string, so the keyword survives a bad numeric value.
                sid = "1";
                tid = 1;
                qid = 1;
                eid = 1;
                m = 1;
                d = 1;
                jid = 7;
                joid = 1;
                n = Request.QueryString["n"] ?? "";
            }
        }
    }
}
