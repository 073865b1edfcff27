/*
 * Builds the TopAd HTML string with at most two banner links for the page header. The ad list is
 * cached under "Cache_Ad" with a file dependency on CacheFile\Cache_Ad.txt, so changing that file
 * drops the cache and the next request reloads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using zp_Model;

namespace Job
{
    public class Head : System.Web.UI.UserControl
    {
        //首页顶部广告图
        public string TopAd = ""; 

        protected void Page_Load(object sender, EventArgs e)
        {

            #region 广告绑定
            zp_Dao.Dzp_AdManage adDao = new zp_Dao.Dzp_AdManage();
            List<Mzp_AdManage> modelList = null;
            System.Web.Caching.CacheDependency cd;
            if (Cache["Cache_Ad"] == null)
            {
                modelList = zp_Biz.Bzp_AdManage.Instance.Get();
                cd = new System.Web.Caching.CacheDependency(System.Web.HttpContext.Current.Request.PhysicalApplicationPath + "CacheFile\\Cache_Ad.txt");

                // The entry has no expiry time, so only the file dependency or cache eviction
                // removes it.
                HttpRuntime.Cache.Insert("Cache_Ad", modelList, cd);
            }
            else
            {
                modelList = (List<zp_Model.Mzp_AdManage>)System.Web.HttpContext.Current.Cache["Cache_Ad"];
            }


            // Kept ads have type 1 and status 1, and an AdDate of today or later. An ad dated
            // today still shows.
            var adlist = modelList.Where(p => p.AdType == 1 && p.AdDate >= DateTime.Now.Date && p.AdStatus == 1).ToList();
            int i = 0;
            foreach (var item in adlist)
            {
                i++;
                TopAd += "<div id=\"banner\"><a href=\"" + item.AdHttp + "\" title=\"" + item.AdName + "\"><img src=\"" + item.AdImgUrl + "\" width=\"241\" height=\"61\" /></a></div>";
                // The loop stops after two banners, in list order, even if more ads match.
                if (i == 2)
                {
                    break;
                }
            }

            #endregion
        }
    }
}
