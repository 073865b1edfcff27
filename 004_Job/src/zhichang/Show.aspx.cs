/*
 * Displays one article, chosen by the "nid" query value, plus a hot list of nine articles. On the
 * first request it calls Update for the id and then reads the article. The title and body go into
 * public fields for the markup, and the date, count, source and type controls are filled from the
 * same record. An empty nid or an unknown id leaves all of these blank.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Job.zhichang
{
    public partial class Show : System.Web.UI.Page
    {

        public string htmlRightNews = "";
        public string newsTitle;
        public string newsContent;
        public string htmlHot = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                zp_Biz.Bzp_Info dal = new zp_Biz.Bzp_Info();
                if (!string.IsNullOrEmpty(Request.QueryString["nid"]))
                {
                    // Update runs before Get, so the displayed values reflect anything Update
                    // changed.
                    dal.Update(Request.QueryString["nid"]);
                    zp_Model.Mzp_Info m = dal.Get(Request.QueryString["nid"]);
                    if (m != null)
                    {
                        newsTitle = m.Info_Title;
                        newsContent = m.Info_Body;
                        // Info_CreateDate is nullable and is read through Value, so a stored date
                        // is expected here.
                        Ndate.InnerHtml = m.Info_CreateDate.Value.ToString("yyyy-MM-dd");
                        clickCount.InnerHtml = m.Info_Count.ToString();
                        LY.InnerHtml = m.Info_Get;
                        ProductType.InnerHtml = m.Type;
                    }
                }
                NewsHot();
            }
        }

        private void NewsHot()
        {
            zp_Biz.Bzp_Info dal = new zp_Biz.Bzp_Info();
            List<zp_Model.Mzp_Info> itemList = new List<zp_Model.Mzp_Info>();
            itemList = dal.GetHotList(9);
            foreach (zp_Model.Mzp_Info model in itemList)
            {
                // Uses the same markup as the list page's hot list: a link by GuID, the full title
                // in the title attribute, and visible text cut to 13 characters.
                htmlHot += " <li><a href=\"/zhichang/Show_" + model.GuID + ".html\" title=\"" + model.Info_Title + "\">" + (model.Info_Title.Length > 13 ? model.Info_Title.Substring(0, 13) : model.Info_Title) + "</a></li>";
            }
        }

    }
}
