/*
 * Company profile page keyed by the com_ID query parameter. The first request loads the company
 * row and redirects to the error page when none exists. It then calls ComCount for com_ID and
 * builds the city text. GetJob and GetTopCompany return HTML fragments. GetJob depends on user_ID,
 * which Page_Load sets only on the first request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using zp_Biz;
using System.Collections.Generic;
using zp_Model;
using System.Text;
using System.Linq;
using Job.Common;

namespace Job.Job
{
    public partial class Job_CompanyDetail : System.Web.UI.Page
    {
        zp_CompanyBiz combiz;
        private string com_ID = "";
        private string user_ID = "";
        public string city = "";
        public DataTable dtcom;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                com_ID = Request.QueryString["com_ID"];
                combiz = new zp_CompanyBiz();
                dtcom = combiz.GetCompanyDS(com_ID).Tables["zp_Company"];
                if (dtcom.Rows.Count == 0)
                {
                    // Response.Redirect ends the response, so Rows[0] below is not reached for an
                    // unknown ID.
                    Response.Redirect("/Error.aspx?id=2");
                }
                user_ID = dtcom.Rows[0]["User_ID"].ToString();

                ComCount();

                // Joins up to three non-empty codes with commas, so "10", "1001" and an empty
                // third give "10,1001". Each name that GetCitys returns is appended, followed by
                // two &nbsp;.
                string c_Code = "";
                if (!string.IsNullOrEmpty(dtcom.Rows[0]["city_Code"].ToString()))
                    c_Code = dtcom.Rows[0]["city_Code"].ToString();
                if (!string.IsNullOrEmpty(dtcom.Rows[0]["city_Code_Area"].ToString()))
                    c_Code += "," + dtcom.Rows[0]["city_Code_Area"].ToString();
                if (!string.IsNullOrEmpty(dtcom.Rows[0]["city_Code_Area1"].ToString()))
                    c_Code += "," + dtcom.Rows[0]["city_Code_Area1"].ToString();

                if (!string.IsNullOrEmpty(c_Code))
                {
                    DataSet ds = zp_BasicTableBiz.Instance.GetCitys(c_Code);
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        city += item["city_Name"] + "&nbsp;&nbsp;";
                    }
                }
            }
        }

        private void ComCount()
        {
            zp_AllCountBiz allCountBiz = new zp_AllCountBiz();
            allCountBiz.ComCount(com_ID);
        }

        public string GetJob()
        {
            zp_ReleaseJobBiz relBiz = new zp_ReleaseJobBiz();
            DataSet ds = relBiz.GetTop4RelNameByComID(user_ID);
            // DataTable.Select keeps only rows whose IsLock is not 2 before the list items are
            // built.
            DataRow[] drs = ds.Tables[0].Select("IsLock<>2");
            StringBuilder sb = new StringBuilder();
            int i = 0;
            foreach (DataRow item in drs)
            {
                string relName = HttpUtility.HtmlEncode(item["rel_Name"].ToString());
                // Each item's id is its position: 0, 1, 2 and so on. The name is HTML-encoded once
                // and used for both the title and the link text.
                sb.AppendLine("<li id=\"" + i + "\"  ><a href=\"/Job/Job_JobDetail_" + item["rel_ID"] + ".html\" title=\"" + relName + "\">" + relName + "</a></li>");
                i++;
            }
            return sb.ToString();
        }

        public string GetTopCompany()
        {
            zp_ReleaseJobBiz b = new zp_ReleaseJobBiz();
            StringBuilder sb = new StringBuilder();
            List<MCompanyAndJob> list = b.GetReleaseJobTopCom("9");
            #region Hide
            // Groups the entries for "9" by company, so each company yields one list item, in
            // order of first appearance.
            var result = from p in list
                         group p by new
                         {
                             p.Com_ID,
                             p.Com_Name,
                             p.Photo
                         } into g
                         select new
                         {
                             Com_ID = g.Key.Com_ID,
                             Com_Name = g.Key.Com_Name,
                             Count = g.Count(),
                             Photo = g.Key.Photo
                         };
            #endregion
            foreach (var com in result)
            {
                string com_id = com.Com_ID.ToString();
                string com_name = com.Com_Name;

                sb.AppendLine("<li>");

                var result3 = from p in list
                              where p.Com_ID == com.Com_ID
                              select p;

                // The job shown is the first entry in list for this Com_ID. Both names go through
                // ToLenSubString, with 5 and 15, and are HTML-encoded. The links use the rel_ID
                // and com_ID page patterns.
                MCompanyAndJob com2 = result3.ToList()[0];
                string relname = HttpUtility.HtmlEncode(ConvertHelper.ToLenSubString(com2.Rel_Name, 5));

                sb.AppendLine("<div class=\"left\"> <a target=\"_blank\" href=\"/Job/Job_JobDetail_" + com2.Rel_ID + ".html\">" + relname + "</a></div>");
                sb.AppendLine("<div class=\"right\"> <a target=\"_blank\" href=\"/Job/Job_CompanyDetail_" + com_id + ".html\">" + HttpUtility.HtmlEncode(ConvertHelper.ToLenSubString(com_name, 15)) + "</a></div>");
                sb.AppendLine("</li>");
            }

            return sb.ToString();

        }



    }
}
