/*
 * Builds the job-fair front page on the first request only. Flash, TopZPH, IndexZPH and QTZPH each
 * read records through Bzp_ZhaoPinHui or Bzp_Kinds and leave an HTML string in a public field. The
 * "Recruitment" kind list is read twice and split between two methods: IndexZPH renders kind 0
 * using GetList with 30, and QTZPH renders kinds 1 onward using GetList with 6 each. TopZPH
 * renders the entries from GetTopList(2) with time, address and route, and Flash renders image
 * items from GetFlashList(6).
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using zp_Biz;
using Job.Common;
using zp_Model;

namespace Job.zhaopinhui
{
    public class Index : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected WebTop Head;
        protected WebFoot button;
        public string htmlTopZPH = "";
        public string htmlQTZPH = "";
        public string htmlRoll = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Flash();
                TopZPH();
                IndexZPH();
                QTZPH();
            }
        }
        /// <summary>
        /// 最近的招聘会
        /// </summary>
        private void TopZPH()
        {
            Bzp_ZhaoPinHui bll = new Bzp_ZhaoPinHui();
            List<Mzp_ZhaoPinHui> list = bll.GetTopList(2);

            StringBuilder sb = new StringBuilder();

            foreach (Mzp_ZhaoPinHui item in list)
            {
                sb.AppendLine("<h1><a target=\"_blank\" href=\"/zhaopinhui/Show_" + item.G_ID + ".html\" title=\"" + item.Title + @""">" + item.Title + "</a></h1>");
                sb.AppendLine("<div class=\"site_recent_lst\"><ul>");
                // z_Date is nullable, so .Value throws InvalidOperationException for an entry
                // without a date. The H and m format specifiers print the hour and minute without
                // leading zeros.
                sb.AppendLine("<li><p>时间：" + item.z_Date.Value.ToString("yyyy年MM月dd日 H 时 m 分") + "</p></li>");
                sb.AppendLine("<li><p>地点：" + item.z_Address + "</p></li>");
                sb.AppendLine("<li><p>路线：" + item.z_Bus + "</p></li>");
                sb.AppendLine("</ul><div class=\"clear\"></div></div>");
            }
            htmlTopZPH = sb.ToString();
        }
        public string zphIndexMore = "";
        public string zphIndexTitle = "";
        public string zphIndexContent = "";
        /// <summary>
        /// 首页的招聘会信息
        /// </summary>
        private void IndexZPH()
        {
            List<Mzp_Kinds> kList = Bzp_Kinds.Instance.GetList("Recruitment");
            // kList[0] needs at least one kind; an empty list throws ArgumentOutOfRangeException
            // here.
            zphIndexTitle = kList[0].KindName;
            zphIndexMore = "<a href=\"/zhaopinhui/List_" + kList[0].ID + ".html\" target=\"_blank\">+更多</a>";

            Bzp_ZhaoPinHui bll = new Bzp_ZhaoPinHui();
            List<Mzp_ZhaoPinHui> list = bll.GetList(kList[0].ID.ToString(), 30);

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<div class=\"zph_con\">");
            sb.AppendLine(" <dl>");
            sb.AppendLine("   <dd>");
            sb.AppendLine("     <ul>");
            foreach (Mzp_ZhaoPinHui item in list)
            {
                // The full title goes into the title attribute, while the visible text is cut by
                // ToLenSubString to 22.
                sb.AppendLine("        <li><a class=\"zphinfo\" href=\"/zhaopinhui/Show_" + item.G_ID + @".html"" title=""" + item.Title + "\" target=\"_blank\">" + ConvertHelper.ToLenSubString(item.Title, 22) + "</a></li>");
            }
            sb.AppendLine("     </ul>");
            sb.AppendLine("     <div class=\"clear\"> </div>");
            sb.AppendLine("   </dd>");
            sb.AppendLine("  </dl>");
            sb.AppendLine("</div>");
            zphIndexContent = sb.ToString();
        }
        /// <summary>
        /// 其他的招聘会信息
        /// </summary>
        private void QTZPH()
        {
            List<Mzp_Kinds> kList = Bzp_Kinds.Instance.GetList("Recruitment");

            Bzp_ZhaoPinHui bll = new Bzp_ZhaoPinHui();

            StringBuilder sb = new StringBuilder();
            // The loop starts at 1 because IndexZPH renders kind 0. Odd i gets the left class and
            // even i the right one, so kinds 1, 2, 3 go left, right, left. With one kind or none,
            // the loop body never runs and the string stays empty.
            for (int i = 1; i < kList.Count; i++)
            {
                if (i % 2 == 0)
                    sb.AppendLine("<div class=\"arcticlindexright\">");
                else
                    sb.AppendLine("<div class=\"arcticlindexleft\">");

                sb.AppendLine("<div class=\"part class5 newzphs\">");
                sb.AppendLine("<div class=\"part_t\">");
                sb.AppendLine("<div class=\"more\"><a href=\"/zhaopinhui/List_" + kList[i].ID + ".html\" target=\"_blank\">+更多</a></div>");
                sb.AppendLine("<h2>" + kList[i].KindName + "</h2>");
                sb.AppendLine("</div>");
                sb.AppendLine(" <div class=\"part_c\">");
                sb.AppendLine("<div class=\"zph_con\">");
                sb.AppendLine(" <dl>");
                sb.AppendLine("   <dd>");
                sb.AppendLine("     <ul>");

                // One GetList query runs per kind inside the loop.
                List<Mzp_ZhaoPinHui> list = bll.GetList(kList[i].ID.ToString(), 6);

                foreach (Mzp_ZhaoPinHui item in list)
                {
                    // Each entry shows its title cut to 30 and its date as yyyy-MM-dd; a null
                    // z_Date throws here as it does in TopZPH.
                    sb.AppendLine("    <li class=\"lic\"><a class=\"zphinfo\"  href=\"/zhaopinhui/Show_" + item.G_ID + @".html"" title=""" + item.Title + "\" target=\"_blank\">" + ConvertHelper.ToLenSubString(item.Title, 30) + "</a><span>[" + item.z_Date.Value.ToString("yyyy-MM-dd") + "]</span></li>");
                }
                sb.AppendLine("     </ul>");
                sb.AppendLine("     <div class=\"clear\"> </div>");
                sb.AppendLine("   </dd>");
                sb.AppendLine("  </dl>");
                sb.AppendLine("</div>");
                sb.AppendLine("</div>");
                sb.AppendLine("</div>");
                sb.AppendLine("</div>");
            }
            htmlQTZPH = sb.ToString();
        }
        public string htmlImgFlash = "";
        private void Flash()
        {
            string s = "";
            Bzp_ZhaoPinHui bll = new Bzp_ZhaoPinHui();
            List<Mzp_ZhaoPinHui> list = bll.GetFlashList(6);
            foreach (Mzp_ZhaoPinHui item in list)
            {
                // The anchor inside the text attribute uses single quotes so that it does not
                // close the double-quoted attribute. Each item's text ends with "|", and z_Img
                // appears in both src and pic.
                s += "<li> <img src=\"" + item.z_Img + "\" border=\"0\" text=\"<a style='color:#ffffff;text-decoration: none' target='_blank' href='/zhaopinhui/Show_" + item.G_ID + ".html' title='" + item.Title + "'>" + item.Title + "</a>|\" pic=\"" + item.z_Img + "\"></li>";
            }

            htmlImgFlash = s;
        }
    }
}
