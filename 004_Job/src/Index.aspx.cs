/*
 * Produces the HTML fragments for the site home page from business-layer lists and direct queries.
 * Page_Load calls GetInfo only on the first request. GetInfo fills the five public news fields:
 * the first "News" kind feeds the right-hand list, and up to four of the remaining kinds become
 * tabs. The other public methods each build and return a fresh fragment when called and do not
 * touch those fields: fair lists, links, four ad slots, top companies, trade tab panels and job
 * categories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;
using zp_Biz;
using zp_Model;
using Job.Common;
using Job.DBUtility;
using System.Text.RegularExpressions;

namespace Job
{
    /// <summary>
    /// 首页，显示网站的基本功能信息
    /// </summary>
    public class Index : System.Web.UI.Page
    {
        protected global::Job.UserControl.Head headtop;
        protected global::Job.UserControl.Foot bottomfoot;

        /// <summary>
        /// These are written only by GetInfo and stay empty on postbacks.
        /// </summary>
        public string newInfoLeft = "";
        public string newInfoLeftHead = "";
        public string newInfoRight = "";
        public string newInfoRightHead = "";
        public string newGZInfo = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetInfo();
            }
        }

        /// <summary>
        /// 招聘会信息
        /// </summary>
        /// <returns></returns>
        public string TopZPH()
        {
            Bzp_ZhaoPinHui zph = new Bzp_ZhaoPinHui();
            // Uses GetTopList(3), while NewZPH uses GetList(8). Both emit one li per fair.
            List<Mzp_ZhaoPinHui> list = zph.GetTopList(3);
            StringBuilder str = new StringBuilder();
            foreach (Mzp_ZhaoPinHui item in list)
            {
                str.AppendLine("<li><a target=\"_blank\" href=\"/zhaopinhui/Show_" + item.G_ID + ".html\" title=\"" + item.Title + "\">" + item.Title + "</a></li>");
            }
            return str.ToString();
        }

        /// <summary>
        /// 新招聘会信息
        /// </summary>
        /// <returns></returns>
        public string NewZPH()
        {
            Bzp_ZhaoPinHui zph = new Bzp_ZhaoPinHui();
            List<Mzp_ZhaoPinHui> list = zph.GetList(8);
            StringBuilder str = new StringBuilder();
            foreach (Mzp_ZhaoPinHui item in list)
            {
                str.AppendLine("<li><a class=\"companyName\" target=\"_blank\" href=\"/zhaopinhui/Show_" + item.G_ID + ".html\" title=\"" + item.Title + "\">" + item.Title + "</a></li>");
            }
            return str.ToString();
        }

        #region    ZppLink
        /// <summary>
        /// 合作链接信息
        /// </summary>
        /// <returns></returns>
        public string ZppLink()
        {
            string str = "<ul>";
            Bzp_Link bll = new Bzp_Link();
            List<Mzp_Link> list = bll.GetList();

            // A null IsIndex counts as 0, so only links whose IsIndex is exactly 1 appear. With
            // none, the result is "<ul></ul>".
            List<Mzp_Link> listzp = list.Where(p => ((p.IsIndex ?? 0) == 1)).ToList();//首页显示的
            foreach (Mzp_Link mp in listzp)
            {
                str += "<li><a href=\"" + mp.L_Http + "\" title=\"" + mp.L_Name + "\" target=\"_blank\">" + mp.L_Name + "</a></li>";
            }

            str = str + "</ul>";

            return str;
        }
        #endregion

        /// <summary>
        /// 第一个广告位
        /// </summary>
        /// <returns></returns>
        public string ZppB()
        {
            // Each ad slot reads a cached list by its own position id: 3 here, 2 in ZppA, 4 in
            // ZppC and 5 in ZppD. An empty list returns "" instead of an empty wrapper.
            List<Mzp_AdManage> adlist = Bzp_AdManage.Instance.GetListCache(3);
            if (adlist.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                foreach (Mzp_AdManage ad in adlist)
                {
                    str.AppendLine("<li><i></i>");
                    str.AppendLine("<A title=\"" + ad.AdName + "\" href=\"" + ad.AdHttp + "\" target='_blank'>");
                    str.AppendLine("<img height='80' alt=\"" + ad.AdName + "\"  src=\"" + ad.AdImgUrl + "\" width='960' border='0'></A></li>");
                }
                return str.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// 第二个广告位
        /// </summary>
        /// <returns></returns>
        public string ZppA()
        {
            // Unlike the other slots, these anchors are not wrapped in li elements, and the images
            // are sized 501 by 300.
            List<Mzp_AdManage> adlist = Bzp_AdManage.Instance.GetListCache(2);
            if (adlist.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                foreach (Mzp_AdManage ad in adlist)
                {
                    str.AppendLine("<a title=\"" + ad.AdName + "\" href=\"" + ad.AdHttp + "\" target='_blank'>");
                    str.AppendLine("<img height='300px' alt=\"" + ad.AdName + "\"  src=\"" + ad.AdImgUrl + "\" width='501px' border='0'></a>");
                }
                return str.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// 第三个广告位
        /// </summary>
        /// <returns></returns>
        public string ZppC()
        {
            List<Mzp_AdManage> adlist = Bzp_AdManage.Instance.GetListCache(4);
            if (adlist.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                foreach (Mzp_AdManage ad in adlist)
                {
                    str.AppendLine("<li><i></i>");
                    str.AppendLine("<a title=\"" + ad.AdName + "\" href=\"" + ad.AdHttp + "\" target='_blank'>");
                    str.AppendLine("<img height='76' alt=\"" + ad.AdName + "\"  src=\"" + ad.AdImgUrl + "\" width='315' border='0'></a></li>");
                }
                return str.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// 第四个广告位
        /// </summary>
        /// <returns></returns>
        public string ZppD()
        {
            List<Mzp_AdManage> adlist = Bzp_AdManage.Instance.GetListCache(5);
            if (adlist.Count > 0)
            {
                StringBuilder str = new StringBuilder();
                foreach (Mzp_AdManage ad in adlist)
                {
                    str.AppendLine("<li><i></i>");
                    str.AppendLine("<a title=\"" + ad.AdName + "\" href=\"" + ad.AdHttp + "\" target='_blank'>");
                    str.AppendLine("<img height='70' alt=\"" + ad.AdName + "\"  src=\"" + ad.AdImgUrl + "\" width='185' border='0'></a></li>");
                }
                return str.ToString();
            }
            else
                return "";
        }

        public string GetCompanyJobTop()
        {
            zp_ReleaseJobBiz rj = new zp_ReleaseJobBiz();
            StringBuilder str = new StringBuilder();
            // The number of rows requested comes from the cached site config value WebTopCom,
            // passed as a string.
            List<MCompanyAndJob> listJobsCount = rj.GetReleaseJobTopCom(Bzp_Config.Instance.GetModelCache().WebTopCom.ToString());
            // Grouping collapses the job rows to one entry per company, so a company with several
            // jobs is listed once. Photo is part of the key, so rows with the same Com_ID and
            // different Photo values would produce separate entries.
            var com = (from p in listJobsCount
                       group p by new { p.Com_ID, p.Com_Name, p.Photo } into g
                       select new { Com_ID = g.Key.Com_ID, Com_Count = g.Count(), Com_Name = g.Key.Com_Name, Com_Photo = g.Key.Photo });
            foreach (var item in com)
            {
                string comid = item.Com_ID.ToString();
                string comname = item.Com_Name;
                str.AppendLine("<li><i></i>");
                str.AppendLine("<a href=\"/Job/Job_CompanyDetail_" + comid + ".html\" title=\"" + HttpUtility.HtmlEncode(comname) + "\" target=\"_blank\">");
                str.AppendLine(HttpUtility.HtmlEncode(comname.ToLenSubString(12)) + "</a></li>");
            }
            return str.ToString();
        }

        /// <summary>
        /// Emits one tab panel per trade row. Only the first panel gets class "block" and the rest
        /// get "none", so a single panel shows at first. Each panel groups the trade's jobs from
        /// GetNewJobTrade(40, trade_ID) by company and follows each company link with some of its
        /// job links.
        /// </summary>
        public string GetTrade(DataTable dstradeRoot)
        {
            int i = 0;
            StringBuilder str = new StringBuilder();
            zp_ReleaseJobBiz rjb = new zp_ReleaseJobBiz();
            foreach (DataRow dr in dstradeRoot.Rows)
            {
                i++;
                if (i == 1)
                    str.AppendLine("<div class=\"tagCon block\">");
                else
                    str.AppendLine("<div class=\"tagCon none\">");
                str.AppendLine("<div class=\"tradeCon\">");
                str.AppendLine("<h3><a title=\"" + dr["trade_Name"] + "\" href=\"/Job/Job_Index.html\" target=\"_blank\">" + dr["trade_Name"] + "</a></h3>");
                str.AppendLine("<div class=\"tradeTxtLst\">");
                str.AppendLine("<ul>");
                string tdid = dr["trade_ID"].ToString();
                List<MCompanyAndJob> listcom = rjb.GetNewJobTrade(40, tdid);
                var com = (from p in listcom
                           group p by new { p.Com_ID, p.Com_Name } into g
                           select new { Com_ID = g.Key.Com_ID, Com_Count = g.Count(), Com_Name = g.Key.Com_Name });
                foreach (var item in com)
                {
                    string comid = item.Com_ID.ToString();
                    string comname = item.Com_Name;
                    str.AppendLine("<li><a class=\"companyName\" href=\"/Job/Job_CompanyDetail_" + comid + ".html\"  class=\"company\" title=\"" + HttpUtility.HtmlEncode(comname) + "\" target=\"_blank\"> " + HttpUtility.HtmlEncode(comname.ToLenSubString(14)) + "</a>");
                  
                    // Re-filters the full trade list for this company, keeping the job order it
                    // was returned in.
                    List<MCompanyAndJob> listjob = listcom.Where(p => p.Com_ID == item.Com_ID).ToList();
                    string cc="";
                    foreach (MCompanyAndJob j in listjob)
                    {
                        string jname = j.Rel_Name;
                        // cc collects the job names written so far, which limits each company line
                        // to about 7 characters of job names. With names of length 4 and 5, the
                        // first is written in full (cc is 4). The second makes cc 9, so it gets
                        // ToLenSubString(7-(9-5)) = 2 and the loop stops. A single first name of
                        // length 10 gets 7.
                        cc += jname;
                        if(cc.Length>7)
                        {
                            string name = jname.ToLenSubString(7-(cc.Length-jname.Length));
                            str.AppendLine("<a href=\"/Job/Job_JobDetail_" + j.Rel_ID + ".html\" target=\"_blank\" title=\"" + HttpUtility.HtmlEncode(jname) + "\" >" + HttpUtility.HtmlEncode(name) + "</a>");
                            break;
                        }
                        else
                            str.AppendLine("<a href=\"/Job/Job_JobDetail_" + j.Rel_ID + ".html\" target=\"_blank\" title=\"" + HttpUtility.HtmlEncode(jname) + "\" >" + HttpUtility.HtmlEncode(jname) + "</a>");
                    }
                    str.AppendLine("</li>");
                }
                str.AppendLine("</ul>");
                str.AppendLine("<div class=\"clear\"></div>");
                str.AppendLine("<div class=more><a title=\"更多\" href=\"/Job/Job_Index.html\" target=\"_blank\"></a></div>");
                str.AppendLine("</div>");
                str.AppendLine("</div>");
                str.AppendLine("</div>");               
            }
            return str.ToString();
        }

        /// <summary>
        /// 资讯信息
        /// </summary>
        private void GetInfo()
        {
            // Needs at least one "News" kind, because list[0] is read without a check.
            Bzp_Info bzp = new Bzp_Info();

            #region 新闻资讯
            List<Mzp_Kinds> list = Bzp_Kinds.Instance.GetList("News");
            List<Mzp_Info> list1 = bzp.GetList(list[0].ID.ToString(), 10);
            StringBuilder str = new StringBuilder();
            foreach (Mzp_Info item in list1)
            {
                str.AppendLine("<li><a href=\"/zhichang/Show_" + item.GuID + ".html\" target=\"_blank\" title=\"" + item.Info_Title + "\">" + item.Info_Title.ToLenSubString(23) + "</a></li>");
            }
            newInfoRight = str.ToString();
            newInfoRightHead = list[0].KindName;
            // Removing the first kind stops it from appearing again among the tabs built below.
            list.RemoveAt(0);       
            #endregion
            #region 求职宝典
            // This list uses the literal kind id "46" rather than one from the kinds list, and
            // takes 3 items shown with untrimmed titles.
            List<Mzp_Info> list0 = bzp.GetList("46", 3);
            foreach (Mzp_Info item in list0)
            {
                newGZInfo += "<li><a href=\"/zhichang/Show_" + item.GuID + ".html\" target=\"_blank\" title=\"" + item.Info_Title + "\">" + item.Info_Title + "</a></li>";
            }
            #endregion
            #region 职场百科
            // Limits the tab section to the next four kinds after the one removed above.
            list = list.Take(4).ToList();

            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            int i = 0;
            foreach (Mzp_Kinds item in list)
            {
                i++;
                // sb (tab headers) and sb1 (panels) are built in step, so header i matches panel
                // i. Only the first gets class "cu" and display:block.
                sb.AppendLine(" <li class=\"" + (i == 1 ? "cu" : "") + "\"><a href=\"/zhichang/List_" + item.ID + ".html\">" + item.KindName + "</a></li>");
                List<Mzp_Info> tmplist1 = bzp.GetList(item.ID.ToString(), 16);
                sb1.AppendLine("<div class=\"club_tab_con\" style=\"display:" + (i == 1 ? "block;" : "none;") + "\">");
                sb1.AppendLine("  <div class=\"hrclub_con\">");
                sb1.AppendLine("    <div class=\"hrclub_lst\">");
                sb1.AppendLine("     <ul>");
                foreach (Mzp_Info item2 in tmplist1)
                {
                    sb1.AppendLine("       <li><a href=\"/zhichang/Show_" + item2.GuID + ".html\" title=\"" + item2.Info_Title + "\" target=\"_blank\">" + item2.Info_Title.ToLenSubString(18) + "</a></li>");
                }
                sb1.AppendLine("     </ul>");
                sb1.AppendLine("   <div class=\"clear\"></div>");
                sb1.AppendLine("  </div>");
                sb1.AppendLine(" </div>");
                sb1.AppendLine("</div>");
            }
            newInfoLeftHead = sb.ToString();
            newInfoLeft = sb1.ToString();           
            #endregion
        }

        public string GetJob(string jobids)
        {
            // Splits on commas, trims each piece and keeps only pieces made wholly of digits. So
            // "12, 7,abc,,3" becomes "12,7,3", and a null or all-invalid input returns "" without
            // a query.
            string safeIds = string.Join(",", (jobids ?? "").Split(',').Select(s => s.Trim()).Where(s => Regex.IsMatch(s, "^[0-9]+$")));
            if (safeIds.Length == 0)
                return "";
            // Only the digit-only list built above is put into the IN clause.
            DataTable dt = SqlHelper.Query("select * from zp_Job where job_ID in(" + safeIds + ")").Tables[0];
            StringBuilder jobstr = new StringBuilder();
            foreach (DataRow item in dt.Rows)
            {
                jobstr.AppendLine("<dl><dt><a href=\"/Job/Job_SearchJob_" + item["job_ID"] + ".html\" title=\"" + item["job_Name"] + "\" target=\"_blank\">" + item["job_Name"] + "</a></dt>");
                jobstr.AppendLine("<dd>");
                // Runs one extra query per job row to list that job's categories, using the job_ID
                // value from the row.
                DataTable dtsort = SqlHelper.Query("select * from zp_JobSort where job_ID=" + item["job_ID"]).Tables[0];
                foreach (DataRow item2 in dtsort.Rows)
                {
                    jobstr.AppendLine("<a href=\"/Job/Job_SearchJobSort_" + item2["sort_ID"] + ".html\" title=\"" + item2["sort_Name"] + "\" target=\"_blank\">" + item2["sort_Name"] + "</a>");
                }
                jobstr.AppendLine("</dd>");
                // This empty dd with clear:both ends the floated category links inside each dl.
                jobstr.AppendLine("<dd style=\"display:block;clear:both;float:inherit;width:100%;font-size:0;line-height:0;\">");
                jobstr.AppendLine("</dd>");
                jobstr.AppendLine("</dl>");
            }
            return jobstr.ToString();
        }
    }
}
