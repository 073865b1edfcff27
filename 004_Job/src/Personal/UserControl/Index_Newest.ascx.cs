/*
 * Builds the HTML table rows for the newest job listings: it asks zp_ReleaseJobBiz for one page of
 * releases, HTML-encodes the job and company names, and joins them into a string that the caller
 * writes into the page.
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

namespace Job.Personal.UserControl
{
    public class Index_Newest : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        
        //获取招聘信息
        public string NewestList()
        {

            int count = 0;
            zp_Biz.zp_ReleaseJobBiz b = new zp_Biz.zp_ReleaseJobBiz();
            // The filter is an "and" fragment that drops rows whose r.IsLock is 2. The strings "1"
            // and "8" go in as the page arguments, and the total count comes back through count
            // but is not used here.
            DataSet reset = b.GetReleasePage(" and r.IsLock<>2  ", "1", "8", out count);
            string html = string.Empty;
            foreach (DataRow item in reset.Tables[0].Rows)
            {
                string com_id = item["com_ID"].ToString();
                string rel_id = item["rel_id"].ToString();
                string rel_name = HttpUtility.HtmlEncode(item["rel_name"].ToString());
                string com_Name = HttpUtility.HtmlEncode(item["com_Name"].ToString());
                string rel_EditTime = ConvertHelper.ToDateTime(item["rel_EditTime"]).ToString("yyyy-MM-dd");

                // Each record gives two rows. The first holds links to the static job-detail and
                // company-detail pages, built from the raw ids, and the posting date as
                // yyyy-MM-dd. The second is an empty three-column row with class getlist_line that
                // sits between entries.
                html += "<tr>\r\n                        <td class='station'" + " style='height:20px;'>" + "<a href='/job/Job_JobDetail_" + rel_id + ".html' target='_blank'>" + rel_name + "</a></td>\r\n                        <td class='companyName'>" + "<a href='/job/Job_CompanyDetail_" + com_id + ".html' target='_blank'>" + com_Name + "</a></td>\r\n                        <td class='issueTime'>" + rel_EditTime + "</td>\r\n                     </tr>\r\n                    <tr class='getlist_line'>\r\n                        <td colspan='3'></td>\r\n                    </tr>";
            }

            return html;
        }
    }
}
