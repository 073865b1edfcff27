/*
 * Public page showing one recruitment fair chosen by the zid query value. On first load it calls
 * Update and then Get for that id, and fills title, content, date, click count and type. It also
 * builds an HTML summary of time, place and route. It then lists the entries from GetHotList(9) as
 * links of the form /zhaopinhui/Show_{id}.html. The public string fields hold the resulting text
 * and HTML.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using zp_Biz;
using zp_Model;
using System.Text;

namespace Job.zhaopinhui
{
    public partial class Show : System.Web.UI.Page
    {
        public string newsTitle;
        public string newsContent;
        public string htmlHot;
        public string htmlTopZPH = "";
        public string htmlRightNews;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Bzp_ZhaoPinHui zphui = new Bzp_ZhaoPinHui();
                if (!string.IsNullOrEmpty(Request.QueryString["zid"]))
                {
                    // Update runs before Get, so the values shown reflect whatever it changed.
                    zphui.Update(Request.QueryString["zid"]);
                    Mzp_ZhaoPinHui modelZp = zphui.Get(Request.QueryString["zid"]);
                    if (modelZp != null)
                    {
                        newsTitle = modelZp.Title;
                        newsContent = modelZp.z_Content;
                        Ndate.InnerHtml = ((DateTime)modelZp.z_Date).ToString("yyyy-MM-dd");
                        clickCount.InnerHtml = modelZp.z_Count.ToString();
                        ProductType.InnerHtml = modelZp.Type;

                        StringBuilder str = new StringBuilder();
                        str.AppendLine(@"<div class=""site_recent_lst""><ul>");
                        // H and m are not zero-padded, so 9:05 prints as 9 时 5 分.
                        str.AppendLine("<li><p>时间：" + ((DateTime)modelZp.z_Date).ToString("yyyy年MM月dd日 H 时 m 分") + "</p></li>");
                        str.AppendLine("<li><p>地点：" + modelZp.z_Address + "</p></li>");
                        str.AppendLine("<li><p>路线：" + modelZp.z_Bus + "</p></li>");
                        str.AppendLine("</ul><div class=\"clear\"></div></div>");


                        htmlTopZPH = str.ToString();
                    }
                }

                // The hot list is built whether or not a zid was given or a record found.
                NewsHot();
           
            }
      
        }

        private void NewsHot()
        {
            Bzp_ZhaoPinHui biz = new Bzp_ZhaoPinHui();
            List<Mzp_ZhaoPinHui> list = biz.GetHotList(9);
            foreach (Mzp_ZhaoPinHui model in list)
            {
                htmlHot += " <li><a href=\"/zhaopinhui/Show_" + model.G_ID + ".html\" title=\"" + model.Title + "\">" + model.Title + "</a></li>";
            }
        }

    }
}
