/*
 * Advanced resume search page. On the first request GetAdvance reads sid, joid, tid and the
 * keyword n from the query string into fields, and Page_Load shows the keyword in txtKeyWords.
 * When the pager raises PageChanged, GetRes passes those fields and the requested page to
 * AdvanceSearchPro and binds the results to repJob and both pagers.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using zp_Biz;
using Job.Common;

namespace Job.Resume
{
    public class Resume_AdvanceSearch : System.Web.UI.Page
    {
        #region 页面属性设置
        /// <summary>
        /// Search parameters set only by GetAdvance, which Page_Load calls on the first request and
        /// not on postbacks.
        /// </summary>
        private string sid;
        private int tid;
        private int joid;
        string condition = "";
        string y = "";
        string n = "";
        #endregion

        protected WebTop headtop;
        protected HtmlForm form1;
        protected HtmlInputText txtKeyWords;
        protected Wuqi.Webdiyer.AspNetPager AspNetPagerTop;
        protected Repeater repJob;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager;
        protected WebFoot buttomfoot;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                GetAdvance();
                this.txtKeyWords.Value = n;
            }

        }

        private void GetAdvance()
        {
            try
            {
                // A missing parameter makes ToString throw, and a non-numeric joid or tid makes
                // ToInt32 throw; the catch then uses sid 1, tid 1 and joid 1.
                string x = Request.QueryString["sid"].ToString();
                int y = Convert.ToInt32(Request.QueryString["joid"].ToString());
                int z = Convert.ToInt32(Request.QueryString["tid"].ToString());
                // The prompt text 请输入关键词 counts as no keyword, so n becomes empty.
                if (String.IsNullOrEmpty(Request.QueryString["n"]) || HttpUtility.UrlDecode(Request.QueryString["n"].ToString()).Equals("请输入关键词"))
                {
                    sid = x;
                    tid = z;
                    joid = y;
                    n = "";
                }
                else
                {
                    sid = x;
                    tid = z;
                    joid = y;
                    n = HttpUtility.UrlDecode(Request.QueryString["n"].ToString());
                }
            }
            catch
            {
                this.sid = "1";
                this.tid = 1;
                this.joid = 1;
                if (String.IsNullOrEmpty(Request.QueryString["n"]) || HttpUtility.UrlDecode(Request.QueryString["n"].ToString()).Equals("请输入关键词"))
                {
                    n = "";
                }
                else
                {
                    n = HttpUtility.UrlDecode(Request.QueryString["n"].ToString());
                }
            }

        }
        private void GetRes()
        {
            int result = 0;
            // The page number comes from the page parameter and is 1 when that is absent.
            string curpage = (Request["page"] == null) ? "1" : Request["page"];
            zp_ResumeBiz rbiz = new zp_ResumeBiz();
            DataSet ds = rbiz.AdvanceSearchPro(curpage, AspNetPager.PageSize.ToString(), out result, sid, tid, n, joid);
            // The total is capped at 1500 before it reaches the pagers, so with PageSize 20 at
            // most 75 pages are offered even when more resumes match.
            if (result > 1500)
                result = 1500;
            AspNetPager.RecordCount = result;
            AspNetPagerTop.RecordCount = result;
            repJob.DataSource = ds.Tables[0];
            repJob.DataBind();

            ds.Tables[0].Dispose();
        }


        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            GetRes();
        }
    }
}
