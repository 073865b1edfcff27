/*
 * Builds the activity lists for the logged-in user's personal home page as HTML strings. Page_Load
 * sends visitors whose personal check returns true to the login page. Interview, FavoriteInfo and
 * ApplyInfo each read UserID from SoftClass's store, fetch rows and emit one paragraph per row
 * with a company link, a job name and a date. Company and job names are HTML-encoded before they
 * are joined into the markup.
 */
using System;
using System.Web;
using System.Data;
using zp_Model;
using zp_Biz;
using Job.Common;

namespace Job.Personal
{
    public partial class Personal_Management : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidatePersonalCook("UserID"))
                Response.Redirect("Personal_Login.aspx");
        }

        public string Interview()
        {
            string userid = global::Job.Common.SoftClass.Instance.GetByKey("UserID");
            zp_Biz.zp_ResumeBiz Resume = new zp_ResumeBiz();
            int count = default(int);
            // Interview rows carry company and job ids, so the job name is looked up separately
            // for each row.
            DataTable dt_Interv = Resume.GetJobInterPage(userid, "1", "5", out count).Tables[0];
            string html = string.Empty;
            zp_Biz.zp_CompanyBiz biz = new zp_CompanyBiz();
            var relbiz = new zp_Biz.zp_ReleaseJobBiz();
            foreach (DataRow dr in dt_Interv.Rows)
            {
                var comDs= biz.GetCompanyDS(dr["com_ID"].ToString()).Tables["zp_Company"];
                var relname = string.Empty;
                var re=relbiz.GetOneReleaseJob(new zp_ReleaseJob() { User_ID=ConvertHelper.ToInt32(dr["Company_ID"]),Rel_ID=ConvertHelper.ToInt32(dr["rel_ID"])});
                // A Rel_ID of 0 marks a job that was not found; the name then stays empty, and the
                // line shows only its label.
                if (re.Rel_ID!=0)
                {
                    relname = re.Rel_Name;
                }
                html +="<p class='special'>";
                // com_ID goes into the link exactly as read from the row, while the company name
                // is encoded.
                html += "<span style='margin-right: 10px;'><a target='_blank' href='/Job/Job_CompanyDetail.aspx?com_ID="
                        + dr["com_ID"] + "'>" + HttpUtility.HtmlEncode(dr["com_Name"].ToString()) + "</a></span>";
                html += "<span style='margin-right: 10px;'>职位-" + HttpUtility.HtmlEncode(relname) + "</span>";
                // The yyyy/M/d format drops leading zeros, so month 3 and day 5 print as 3 and 5.
                html += "<span>邀请时间-" + Convert.ToDateTime(dr["send_Date"]).ToString("yyyy/M/d") + "</span>";
                html +="</p><div class='linedashed'></div>";
            }
            return html;
        }

        public string FavoriteInfo()
        {
            string userid = global::Job.Common.SoftClass.Instance.GetByKey("UserID");
            zp_Biz.zp_JobStowBiz Jobstow = new zp_JobStowBiz();
            int count = default(int);
            // Favorite rows already carry rel_Name, so this method does no per-row job lookup.
            DataTable dt_Favorite = Jobstow.GetJobFavoritePage(userid, "1", "5", out count).Tables[0];
            string html = string.Empty;
            foreach (DataRow dr in dt_Favorite.Rows)
            {
                html += "<p class='special'>";
                html += "<span style='margin-right: 10px;'><a target='_blank' href='/Job/Job_CompanyDetail.aspx?com_ID="
                        + dr["com_ID"] + "'>" + HttpUtility.HtmlEncode(dr["com_Name"].ToString()) + "</a></span>";
                html += "<span style='margin-right: 10px;'>职位-" + HttpUtility.HtmlEncode(dr["rel_Name"].ToString()) + "</span>";
                html += "<span>收藏时间-" + Convert.ToDateTime(dr["js_StowTime"]).ToString("yyyy/M/d") + "</span>";
                html += "</p><div class='linedashed'></div>";
            }
            return html;
        }

        public string ApplyInfo()
        {
            string userid = global::Job.Common.SoftClass.Instance.GetByKey("UserID");
            zp_Biz.zp_JobApplyBiz Jobapply = new zp_JobApplyBiz();
            int count = default(int);
            DataTable dt_Apply = Jobapply.GetJobApplyPage(userid, "1", "5", out count).Tables[0];
            string html = string.Empty;
            foreach (DataRow dr in dt_Apply.Rows)
            {
                html += "<p class='special'>";
                html += "<span style='margin-right: 10px;'><a target='_blank' href='/Job/Job_CompanyDetail.aspx?com_ID=" 
                        + dr["com_ID"] + "'>" + HttpUtility.HtmlEncode(dr["com_Name"].ToString()) + "</a></span>";
                html += "<span style='margin-right: 10px;'>职位-" + HttpUtility.HtmlEncode(dr["rel_Name"].ToString()) + "</span>";
                // Uses the same layout as the other lists, dated by the application time column.
                html += "<span>申请时间-" + Convert.ToDateTime(dr["ja_ApplyTime"]).ToString("yyyy/M/d") + "</span>";
                html += "</p><div class='linedashed'></div>";
            }
            return html;
        }
    }
}
