/*
 * Builds three HTML fragments on the first request: one block per News category with its items, a
 * list from GetHotList and a list from GetList. Each fragment is kept in a public string field.
 * Every item links to /zhichang/Show_{GuID}.html and carries the full title in its title
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Text;
using zp_Model;
using zp_Biz;

namespace Job.zhichang
{
    public partial class Index : System.Web.UI.Page
    {
        public string htmlNews;
        public string htmlHot;
        public string htmlRightNews = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postback none of the builders run, so htmlNews and htmlHot stay null and
            // htmlRightNews stays empty.
            if (!IsPostBack)
            {
                GetHtmlNews();
                NewsHot();
                News();
            }
        }

        private void GetHtmlNews() {
            List<Mzp_Kinds> kind = Bzp_Kinds.Instance.GetList("News");
            Bzp_Info biz = new Bzp_Info();
            StringBuilder sb = new StringBuilder();

            List<Mzp_Info> list;
            foreach (Mzp_Kinds k in kind)
            {
                sb.AppendLine("<div class=\"part class5 newzphs\">");
                sb.AppendLine("  <div class=\"part_t\">");
                sb.AppendLine("    <div class=\"more\">");
                sb.AppendLine("    <a href=\"/zhichang/List_" + k.ID + ".html\" target=\"_blank\">+更多</a></div>");
                sb.AppendLine("    <h2>" + k.KindName + "</h2>");
                sb.AppendLine("   </div>");

                sb.AppendLine("<div class=\"part_c\">");
                sb.AppendLine(" <div class=\"zph_con\">");
                sb.AppendLine("   <dl>");
                sb.AppendLine("      <dd>");
                sb.AppendLine("         <ul>");

                list = biz.GetList(k.ID.ToString(), 8);
                foreach (Mzp_Info m in list)
                {
                    // The link text comes from ToLenSubString with the title and 20, while the
                    // title attribute keeps the whole title.
                    sb.AppendLine("        <li><a class=\"zphinfo\" href=\"/zhichang/Show_" + m.GuID + ".html\" title=\"" + m.Info_Title + "\">" + Common.ConvertHelper.ToLenSubString(m.Info_Title, 20) + "</a></li>");
                }
                sb.AppendLine("         </ul>");
                sb.AppendLine("<div class=\"clear\"></div>");
                sb.AppendLine("     </dd>");
                sb.AppendLine("   </dl>");
                sb.AppendLine(" </div>");
                sb.AppendLine("</div>");
                sb.AppendLine("</div>");
                sb.AppendLine(" <div class=\"blank5\"></div>");
            }
            htmlNews = sb.ToString();
        
        }

        private void NewsHot() {
            Bzp_Info biz = new Bzp_Info();
            List<Mzp_Info> list = biz.GetHotList(17);
            foreach (Mzp_Info m in list)
            {
                // htmlHot starts null, and C# treats null as empty in concatenation; the field
                // stays null if the list is empty.
                htmlHot = htmlHot + " <li><a href=\"/zhichang/Show_" + m.GuID + ".html\" title=\"" + m.Info_Title + "\">" + ( m.Info_Title.Length > 13 ? m.Info_Title.Substring(0, 13):m.Info_Title)  + "</a></li>";
            }
        }

        private void News() {
            Bzp_Info biz = new Bzp_Info();
            List<Mzp_Info> list = biz.GetList(18);
            foreach (Mzp_Info m in list)
            {
                // Titles over 13 characters are cut to their first 13 with no marker, so a
                // 20-character title shows 13 characters and a 13-character title shows whole.
                htmlRightNews = htmlRightNews + " <li><a href=\"/zhichang/Show_" + m.GuID + ".html\" title=\"" + m.Info_Title + "\">" + (m.Info_Title.Length > 13 ? m.Info_Title.Substring(0, 13) : m.Info_Title) + "</a></li>";
            }
        }
    }
}
