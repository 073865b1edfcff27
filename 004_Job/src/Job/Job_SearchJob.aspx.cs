/*
 * Job category listing page keyed by the jid query parameter. The first request checks jid through
 * IsExistJobID and sends unknown or failing IDs to the error page, setting typeName from the
 * returned name. GetJobSort renders links to the category's subcategories. GetJobByID binds one
 * page of matching jobs when the pager changes page. Des and City are public helpers that format
 * single values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Job.Common;
using zp_Biz;
using zp_Model;
using zp_Dao;
using System.Collections.Generic;
using System.Linq;
namespace Job.Job
{
    public partial class Job_SearchJob : System.Web.UI.Page
    {
        private string jid;
        public string typeName = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetJobID();
            }
        }

        private void GetJobID()
        {
            try
            {
                jid = Request.QueryString["jid"];

                // 判断id是否正确
                zp_ReleaseJobBiz browse = new zp_ReleaseJobBiz();
                // An empty or null name means jid is unknown. Any exception in the lookup also
                // goes to the same error page.
                string jName = browse.IsExistJobID(jid);

                if (string.IsNullOrEmpty(jName))
                {
                    Response.Redirect("/Error.aspx?id=4");
                }
                else
                {
                    // Middle dots in the name become slashes, so "A·B" shows as "A/B".
                    typeName = jName.Replace("·", "/");
                }
            }
            catch (Exception)
            {
                Response.Redirect("/Error.aspx?id=4");
            }
        }

        public string GetJobSort()
        {
            DataSet ds = BasicTableBiz.Instance.GetJobSort(jid);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ds.Tables["zp_JobSort"].Rows.Count; i++)
            {
                string id = ds.Tables["zp_JobSort"].Rows[i]["sort_ID"].ToString();
                sb.AppendLine("<li>");
                sb.AppendLine("<div class=\"right\"><a href=\"/Job/Job_SearchJobSort_"+id+".html\">" + ds.Tables["zp_JobSort"].Rows[i]["sort_Name"].ToString().Trim() + "</a></div>");
                sb.AppendLine("</li>");
            }
            ds.Tables["zp_JobSort"].Dispose();
            return sb.ToString();
        }




        private void GetJobByID()
        {
            int total = 0;
            // The page number comes from the page request value and defaults to "1". The page size
            // is the lower pager's PageSize.
            string pageIndex = Request["page"] == null ? "1" : Request["page"];

            zp_ReleaseJobBiz userBiz = new zp_ReleaseJobBiz();
            DataSet ds = userBiz.GetReleaseJobByJobID(jid,
           pageIndex, AspNetPager.PageSize.ToString(), out total);
            //这些是为了防止人为因素，造成负担太重的无聊的行为，做了限制，大家一定要按实际情况处理。
            if (total > 1500)
                total = 1500;
            // Both pagers get the same capped count and rewrite pattern, so they show the same
            // pages. With 3200 matches and a page size of 20, the cap leaves 75 pages instead of
            // 160.
            this.AspNetPager.RecordCount = total;
            AspNetPager.UrlRewritePattern = "/Job/Job_SearchJob_%jid%_{0}.html";

            this.AspNetPagerTop.RecordCount = total;
            AspNetPagerTop.UrlRewritePattern = "/Job/Job_SearchJob_%jid%_{0}.html";



            repJob.DataSource = ds.Tables[0];
            repJob.DataBind();
            ds.Tables[0].Dispose();
        }

        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            GetJobByID();
        }


        //截取职位职位描述，清除HTML标签
        public string Des(object o)
        {
            return ConvertHelper.ToLenSubString(StringHelper.HtmlStr(o.ToString()), 130);
        }

        /// <summary>
        /// Returns the most specific name found, trying o3 first, then o2, then o1, each matched by
        /// ID against the cached city list. If o3 matches nothing and o2 matches, o2's name is
        /// returned. No match gives an empty string.
        /// </summary>
        public string City(object o1, object o2,object o3)
        {
            List<zp_Model.MBasicTable> mlist = BasicTableBiz.Instance.GetCityListCache();

            var result9 = from p in mlist
                          where p.ID == ConvertHelper.ToInt32(o1)
                          select p;

            var result10 = from p in mlist
                          where p.ID == ConvertHelper.ToInt32(o2)
                          select p;

            var result11 = from p in mlist
                           where p.ID == ConvertHelper.ToInt32(o3)
                          select p;

            if (result11.ToList().Count > 0)
            {
                return result11.ToList()[0].Name;
            }
            else if (result10.ToList().Count > 0)
            {
                return result10.ToList()[0].Name;
            }
            else if (result9.ToList().Count > 0)
            {
                return result9.ToList()[0].Name;
            }
            else
            {
                return "";
            }
        }
    }
}
