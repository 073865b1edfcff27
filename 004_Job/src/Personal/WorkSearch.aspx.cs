/*
 * Searches released jobs for a signed-in personal user. getWhere turns the query-string filters
 * into a SQL condition fragment. Bind passes that fragment to GetReleasePage for one page of
 * results and binds repJob, and the pagers' PageChanged handler calls Bind. Des and City are
 * public so the repeater template can format each row's description and location.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;

namespace Job.Personal
{
    public partial class WorkSearch : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidatePersonalCook("UserID")) { Response.Redirect("Personal_Login.aspx"); }
        }

        /// <summary>
        /// 构造条件语句
        /// </summary>
        /// <returns></returns>
        private string getWhere()
        {
            string strWhere = string.Empty;
            string sid = Request.QueryString["sid"];
            string joid = Request.QueryString["joid"];
            string strNoe = Request.QueryString["n"];
            string edate = Request.QueryString["d"];

            // Filters apply only when sid, joid and d are all present; otherwise the fragment
            // stays empty.
            if (!string.IsNullOrEmpty(sid) && !string.IsNullOrEmpty(joid) && !string.IsNullOrEmpty(edate))
            {
                // A value of "1" for sid or joid means no filter on that field.
                if (sid != "1")
                {
                    // Text after the last comma is dropped unless that comma is the first
                    // character, so "3,7," becomes "3,7". ToIdList then keeps only the integer
                    // parts.
                    int i = sid.LastIndexOf(",");
                    if (i > 0)
                    {
                        sid = sid.Substring(0, i);
                    }
                    sid = ToIdList(sid);
                    strWhere += " and r.sort_ID in (" + sid + ")";
                }

                if (joid != "1")
                {
                    strWhere += " and r.job_ID=" + ConvertHelper.ToInt32(joid);
                }

                if (!string.IsNullOrEmpty(strNoe))
                {
                    // Single quotes are doubled because the keyword is placed inside SQL string
                    // literals.
                    strNoe = strNoe.Replace("'", "''");
                    strWhere += " and ( r.rel_Name like '%" + strNoe + "%' or c.com_Name like '%" + strNoe + "%' or r.rel_Description like '%" + strNoe + "%')";
                }

                //九月份修改，增加时间查询功能
                if (edate != "0")
                {
                    int a = 0;
                    // Values 1 to 3 are used as days directly, while 4 to 8 map to 7, 15, 30, 60
                    // and 90 days. Any other value leaves 0, which gives a window starting today.
                    switch (edate)
                    {
                        case "1":
                        case "2":
                        case "3":
                            a = ConvertHelper.ToInt32(edate);
                            break;
                        case "4": a = 7;
                            break;
                        case "5": a = 15;
                            break;
                        case "6": a = 30;
                            break;
                        case "7": a = 60;
                            break;
                        case "8": a = 90;
                            break;
                    }

                    TimeSpan ts = new TimeSpan(a, 0, 0, 0);
                    DateTime time = DateTime.Now.Subtract(ts);
                    string tm = time.ToString("yyyy-MM-dd");
                    // The window runs from now minus the chosen days, as a date only, up to
                    // tomorrow's date; d=5 therefore covers the last 15 days through today.
                    strWhere += " and rel_EditTime between '" + tm + "' and '" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + "'";

                }

            }

            return strWhere;
        }

        /// <summary>
        /// Splits on commas and keeps each trimmed part that parses as an int, rewriting it from
        /// the parsed value. For example, "4, x,9" gives "4,9", and input with no valid part gives
        /// "0", so the IN list is never empty.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    parts.Add(id.ToString());
                }
            }
            return parts.Count > 0 ? string.Join(",", parts) : "0";
        }

        private void Bind()
        {
            // Rows with IsLock 2 are always excluded, even when getWhere adds nothing.
            string strWhere = "and r.IsLock<>2 " + getWhere();
            int count;
            string cpage = Request["page"] == null ? "1" : Request["page"];
            zp_Biz.zp_ReleaseJobBiz rjd = new zp_Biz.zp_ReleaseJobBiz();
            DataSet ds = rjd.GetReleasePage(strWhere, cpage, AspNetPager.PageSize.ToString(), out count);

            // The pagers never show more than 1500 records, even when the query finds more.
            if (count > 1500) count = 1500;
            AspNetPager.RecordCount = count;
            AspNetPagerTop.RecordCount = count;

            repJob.DataSource = ds.Tables[0];
            repJob.DataBind();
            ds.Tables[0].Dispose();
        }

        protected void AspNetPager_PageChanged(object sender, EventArgs e)
        {
            Bind();
        }

        public string Des(object o)
        {
            // Passes the text through StringHelper.HtmlStr and then cuts it to 130 with
            // ConvertHelper.ToLenSubString.
            return ConvertHelper.ToLenSubString(StringHelper.HtmlStr(o.ToString()), 130);
        }

        /// <summary>
        /// Returns the most specific name found: the area, else the city, else the province, else
        /// an empty string. All three IDs are looked up in the same cached city list.
        /// </summary>
        public string City(object o1, object o2, object o3)
        {
            List<zp_Model.MBasicTable> li = zp_Biz.BasicTableBiz.Instance.GetCityListCache();
            List<zp_Model.MBasicTable> ProvinceModels = li.Where(p => p.ID == ConvertHelper.ToInt32(o1)).ToList();
            List<zp_Model.MBasicTable> CityModels = li.Where(p => p.ID == ConvertHelper.ToInt32(o2)).ToList();
            List<zp_Model.MBasicTable> AreaModels = li.Where(p => p.ID == ConvertHelper.ToInt32(o3)).ToList();

            if(AreaModels.Count>0)return AreaModels[0].Name;
            else if (CityModels.Count > 0) return CityModels[0].Name;
            else if (ProvinceModels.Count > 0) return ProvinceModels[0].Name;
            else return "";
        }
    }
}
