/*
 * Builds a list page. On first load NewsHot fills htmlHot with links from
 * Bzp_ZhaoPinHui.GetHotList(12). Bind loads one page of items for the "zty" query value, sets tit
 * to that kind's name and configures AspNetPager; it runs only when the pager raises PageChanged.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using zp_Model;
using zp_Biz;
using Job.Common;

namespace Job.zhaopinhui
{
    public partial class List : System.Web.UI.Page
    {
        /// <summary>
        /// Public so the .aspx markup can write them out; each starts empty on every request.
        /// </summary>
        public string htmlHot="",htmlLeft="",tit="";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                NewsHot();
            }
        }
        /// <summary>
        /// 绑定招聘会列表
        /// </summary>
        private void Bind()
        {
            Bzp_ZhaoPinHui bll = new Bzp_ZhaoPinHui();
            List<Mzp_ZhaoPinHui> info = new List<Mzp_ZhaoPinHui>();

            tit = Bzp_Kinds.Instance.Get(ConvertHelper.ToInt32(Request.QueryString["zty"])).KindName;

            int totalCount = 0;
          
            // A missing "page" value defaults to "1"; the value goes to GetList as a string.
            string PageIndex = Request["page"] == null ? "1" : Request["page"];
            info = bll.GetList(Request.QueryString["zty"], PageIndex, AspNetPager.PageSize.ToString(), out totalCount);

            // AspNetPager puts the page number in {0} and the "zty" query value in %zty%; e.g. zty
            // 3, page 2 gives ListPage_3_2.html.
            AspNetPager.UrlRewritePattern = "ListPage_%zty%_{0}.html";
            AspNetPager.RecordCount = totalCount;
            rptJob.DataSource = info;
            rptJob.DataBind();
        }

        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            // Bind has no other caller, so the list is filled only through this event.
            Bind();
        }
        private void NewsHot()
        {
            Bzp_ZhaoPinHui bll = new Bzp_ZhaoPinHui();
            List<Mzp_ZhaoPinHui > list = bll.GetHotList(12);
            foreach (Mzp_ZhaoPinHui info in list)
            {
                // Titles are HTML-encoded because each is written into both the title attribute
                // and the link text.
                string title = HttpUtility.HtmlEncode(info.Title);
                htmlHot = htmlHot + " <li><a href=\"/zhaopinhui/Show_"+info.G_ID+".html\" title=\"" + title  + "\">" + title + "</a></li>";
            }
        }
    }
}
