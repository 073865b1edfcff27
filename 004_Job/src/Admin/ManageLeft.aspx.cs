using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using zp_Biz;
using zp_Model;
using Job.Common;
using System.Text;
namespace Job.Admin
{
    /// <summary>
    /// 左侧菜单
    /// </summary>
    public partial class ManageLeft : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin();
            if (!IsPostBack)
            {


                Bzp_Menu biz = new Bzp_Menu();
                List<Mzp_Menu> list = biz.GetList(Config.GetRoleID());
                List<Mzp_Menu> mlist = list.Where(p => p.ParentId == 0 && p.ParentId != null).ToList();
                //对mlist进行排序
                mlist.Sort(
                     (m1, m2) =>
                     {
                         if (m1 != null && m2 != null)
                         {
                             if (m1.Sort == m2.Sort) return m1.ID.CompareTo(m2.ID); else return m1.Sort > m2.Sort ? 1 : -1;
                         }
                         else return -1;
                     }
                    );

                StringBuilder str = new StringBuilder();
                str.Append("<div id='container'>");
                str.Append("</div>");
                foreach (Mzp_Menu model in mlist)         //一级标签
                {
                    str.Append("  <h1 class='type'>"
                               +"<a href='javascript:void(0)'>" + model.MenuName + "</a></h1>");
                    str.Append("<div class='content'><table width='100%' border='0' cellspacing='0' cellpadding='0'>");
                    str.Append("<tr><td><img src='images/menu_topline.gif' width='182' height='5' /></td></tr></table><ul class='MM'>");
                    var MenuList = list.Where(p => p.ParentId == model.ID);
                    foreach (var p in MenuList)
                    {
                        str.Append("<li><a href='" + p.MenuUrl + "' target='main'>" + p.MenuName + "</a></li>");
                    }
                    str.Append("</ul></div>");
                }
                MenuLeft.InnerHtml = str.ToString();
            }

        }
    }
}
