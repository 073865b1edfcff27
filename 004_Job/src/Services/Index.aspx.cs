/*
 * Fills the title, body and left navigation of the services page from the "Content" kinds and the
 * content records. The query string "sid" picks a kind by its ID. Without it, the first kind is
 * shown. The results are left in the public fields htmlTile, htmlContent and htmlLeft for the page
 * to output. The work is done only on the first GET, not on postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Job.Common;
using zp_Biz;
using zp_Model;
using System.Linq;

namespace Job.Services
{
    public class Index : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected WebTop Head2;
        protected WebFoot Buttom1;
        public string htmlTile;
        public string htmlContent;
        public string htmlLeft = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Bzp_Content bll = new Bzp_Content();
                var listleft = Bzp_Kinds.Instance.GetList("Content");
                // A missing or empty sid shows the first kind. If there are no kinds at all, the
                // body is empty and the title is a fixed text.
                if (string.IsNullOrEmpty(Request.QueryString["sid"]))
                {
                    if (listleft.Count == 0)
                    {
                        htmlContent = "";
                        htmlTile = "服务内容";
                    }
                    else
                    {
                        htmlTile = listleft[0].KindName;
                        // Only the first content record whose Con_Type equals the kind's ID is
                        // used. If there is none, htmlContent stays null.
                        var list = bll.GetList().Where(p => p.Con_Type == listleft[0].ID).ToList();
                        if (list.Count != 0) htmlContent = list.Count == 0 ? "" : list[0].Con_Content;
                    }
                }
                else
                {
                    // Kinds are fetched again and matched on ID. If no kind or record matches sid,
                    // htmlTile or htmlContent stays null.
                    var list = Bzp_Kinds.Instance.GetList("Content").Where(p => p.ID == ConvertHelper.ToInt32(Request.QueryString["sid"])).ToList();
                    if (list.Count != 0) htmlTile = list[0].KindName;
                    var lists = bll.GetList().Where(p => p.Con_Type == ConvertHelper.ToInt32(Request.QueryString["sid"])).ToList();
                    if (lists.Count != 0) htmlContent = lists[0].Con_Content;
                }

                var m = 0;
                var isclass = "";
                var str = new System.Text.StringBuilder();
                foreach (var c in listleft)
                {
                    // With sid present, only the item whose ID text equals sid gets FirstNav. If
                    // sid is empty, no item matches, so no item is highlighted.
                    if (Request.QueryString["sid"] != null)
                    {
                        if (c.ID.ToString() == Request.QueryString["sid"])
                        {
                            isclass = "FirstNav";
                        }
                    }
                    else
                    {
                        // m is 0 only on the first pass, so without sid the first kind is marked.
                        if (m == 0)
                            isclass = "FirstNav";
                    }
                    str.AppendLine("<li class=\"" + isclass + "\"><b></b><a href=\"/Services/Index_" + c.ID + ".html\"><font color=\"#000\">" + c.KindName + "</font></a></li>");
                    m++;
                    // Reset so the marker does not carry over to the next item.
                    isclass = "";
                }
                htmlLeft = str.ToString();
            }
        }
    }
}
