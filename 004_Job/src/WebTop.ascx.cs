/*
 * Builds the header ad strip from the ad list returned by GetListCache(1) and stores the HTML in
 * the public TopAd. Each ad becomes a div whose numbered class runs head_top_ad1, head_top_ad2.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using zp_Biz;
using zp_Model;
namespace Job
{
    public partial class WebTop : System.Web.UI.UserControl
    {
        public string TopAd = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            List<Mzp_AdManage> listAd = Bzp_AdManage.Instance.GetListCache(1);
            int i = 0;
            StringBuilder strTopAd = new StringBuilder();
            foreach (Mzp_AdManage item in listAd)
            {
                i++;
                strTopAd.AppendLine("<div class=\"topad head_top_ad" + i.ToString() + "\" ><a href=\"" + item.AdHttp + "\"><img src=\"" + item.AdImgUrl + "\" title=\"" + item.AdName + "\" width=\"241\" height=\"58\" /></a></div>");
                // The loop stops after the second ad, so five ads still give two divs, and an
                // empty list leaves TopAd as an empty string.
                if (i == 2)
                    break;
            }
            TopAd = strTopAd.ToString();
        }
    }
}
