/*
 * Shows one category of articles, chosen by the "nty" query value, fifteen per page. It also shows
 * a hot list rendered as HTML in htmlHot. htmlHot and tit are public strings read by the markup.
 * Bind fills the category title and the repeater and runs from the pager's PageChanged handler,
 * while Page_Load builds only the hot list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Job.zhichang
{
    public partial class List : System.Web.UI.Page
    {

        public string htmlHot = "";
        public string htmlLeft = "";
        public string tit = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                NewsHot();
            }
        }

        private void Bind()
        {
            zp_Biz.Bzp_Info dal = new zp_Biz.Bzp_Info();
            List<zp_Model.Mzp_Info> itemList = new List<zp_Model.Mzp_Info>();
            // Reads the category name for nty after ConvertHelper turns the query value into an
            // int.
            tit = zp_Biz.Bzp_Kinds.Instance.Get(Common.ConvertHelper.ToInt32(Request.QueryString["nty"])).KindName;
            int count;
            string cpage = Request["page"] == null ? "1" : Request["page"];
            itemList = dal.GetList(Request.QueryString["nty"],  cpage,  "15", out count);
            // %nty% is a placeholder in the pager's rewrite pattern, which keeps the category in
            // the paged links.
            AspNetPager.UrlRewritePattern = "ListPage_%nty%_{0}.html";
            AspNetPager.RecordCount = count;
            rptJob.DataSource = itemList;
            rptJob.DataBind();
        }

        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            Bind();
        }

        private void NewsHot()
        {
            zp_Biz.Bzp_Info dal = new zp_Biz.Bzp_Info();
            List<zp_Model.Mzp_Info> itemList = new List<zp_Model.Mzp_Info>();
            itemList = dal.GetHotList(12);
            foreach (zp_Model.Mzp_Info model in itemList)
            {
                // Each hot item links to its rewritten Show page by GuID, carries the full title
                // in the title attribute, and cuts the visible text to 13 characters.
                htmlHot += " <li><a href=\"/zhichang/Show_" + model.GuID + ".html\" title=\"" + model.Info_Title + "\">" + (model.Info_Title.Length > 13 ? model.Info_Title.Substring(0, 13) : model.Info_Title) + "</a></li>";
            }
        }

    }
}
