/*
 * Company resume search page. A visitor who fails the login check is redirected to the login page.
 * On the first request GetAdvance reads the query string into the private filter fields. GetRes
 * uses those fields to fetch one page of results, and it runs when the pager raises PageChanged.
 * Both pagers receive the same capped record count so they show the same page range.
 */
using System;
using System.Web;
using System.Web.UI;
using zp_Biz;
using System.Data;

namespace Job.Company
{
    public class ResumeSearch : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Job.Company.UserControl.Top Head;
        protected Wuqi.Webdiyer.AspNetPager AspNetPagerTop;
        protected System.Web.UI.WebControls.Repeater repJob;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager;
        protected global::Job.Company.UserControl.Bottom btom;

        /// <summary>
        /// These filter fields are set only by GetAdvance. GetRes reads them, so GetAdvance has to
        /// run earlier in the same request.
        /// </summary>
        private string sid;//RESUME_TABLE.JL_ZhuanYe
        private int tid;    //zp_Trade     Trade_ID
        private int joid;   //zp_Jobpost   join.Jw_JobSort
        private string y = "";
        private string n = "";
        

        #region 页面加载时
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                //非登录状态跳转到登录页面
                Response.Redirect("Company_Login.aspx");
            }
            else
            {
               if (!IsPostBack)
               {
                   GetAdvance();
               }
            }


        }
        #endregion

        /// <summary>
        /// 用于绑定高级搜索以及快速搜索带过来的参数
        /// </summary>
        private void GetAdvance()
        {
            try
            {
                // A missing or non-numeric sid, joid or tid throws here, and the catch block
                // replaces all three with 1.
                string isid = Request.QueryString["sid"].ToString();
                int ijoid = Convert.ToInt32(Request.QueryString["joid"].ToString());
                int itid = Convert.ToInt32(Request.QueryString["tid"].ToString());

                // The search-box placeholder text counts as no name, the same as an empty value.
                if (string.IsNullOrEmpty(Request.QueryString["n"]) || Request.QueryString["n"].ToString().Equals("请输入姓名或简历名"))
                {
                    //不通过姓名进行查找
                    sid = isid;  //行业id
                    tid = itid;  //职位类别
                    joid = ijoid;    //职位分类
                    n = "";
                }
                else
                {
                    sid = isid;  //行业id
                    tid = itid;  //职位类别
                    joid = ijoid;    //职位分类
                    n = Request.QueryString["n"].ToString();
                }
            }
            catch
            {
                // The defaults apply together. One bad parameter resets all three filters, while
                // the name keeps its own rule.
                sid = "1";
                tid = 1;
                joid = 1;
                if (string.IsNullOrEmpty(Request.QueryString["n"]) || Request.QueryString["n"].ToString().Equals("请输入姓名或简历名"))
                {
                    //不通过姓名进行查找
                    n = "";
                }
                else
                {
                    n = Request.QueryString["n"].ToString();
                }
            }
        }

        /// <summary>
        /// 高级搜索
        /// </summary>
         private void GetRes()
        {
            int RecordCounts = 0;
            // The data page comes from the "page" request value and defaults to "1". The page size
            // comes from the bottom pager.
            string pg = Request["page"] == null ? "1" : Request["page"];
            zp_ResumeBiz rb = new zp_ResumeBiz();
            DataSet ds = rb.AdvanceSearchPro(pg, AspNetPager.PageSize.ToString(), out RecordCounts, sid, tid, n, joid);

            // The count is capped at 1500. For example, 4200 matches with a page size of 20 show
            // as 75 pages instead of 210.
            if (RecordCounts > 1500)RecordCounts = 1500;
            //绑定数据源按理配置两个:数据提取分页pg和列表呈现分页AspnetPager
            AspNetPager.RecordCount = RecordCounts;
            AspNetPagerTop.RecordCount = RecordCounts;
            repJob.DataSource = ds.Tables[0];
            repJob.DataBind();
            ds.Tables[0].Dispose();
        }

        /// <summary>
        /// AspnetPager分页事件全局
        /// </summary>
        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            // Both pagers use this handler, so either one rebinds the repeater.
            GetRes();
        }  
     
    }
}
