/*
 * Prepares the interview-invitation form for one resume named by the res_ID request value. It
 * loads the resume's owner, then sends the visitor away when the resume is missing, the company
 * check fails or the ID check fails. On first load it fills the job list, a default end date and
 * an HTML table summarising the resume. The hidden fields carry the owner and resume IDs into the
 * posted form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Job.Common;
using zp_Biz;
using zp_Model;

namespace Job.Company
{
    public partial class Company_AppInterview : System.Web.UI.Page
    {
        private string res_ID = "";
        private string user_ID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            res_ID = Request["res_ID"];
            zp_ResumeBiz resBiz = new zp_ResumeBiz();
            DataTable dtres = resBiz.GetResumeInfo(res_ID).Tables[0];
            // Response.Redirect ends the response here, so the Rows[0] reads below run only when
            // the resume exists.
            if (dtres.Rows.Count == 0) Response.Redirect("/Error.aspx?id=1");
            else user_ID = dtres.Rows[0]["User_ID"].ToString();

            hidper.Value = dtres.Rows[0]["User_ID"].ToString();
            hidres.Value = res_ID;
            // Both checks run on every request, postbacks included, and a true result from either
            // sends the visitor away before any form is filled.
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                Response.Redirect("Company_Login.aspx");
            }
            if (ValidatorPage.ValidateID(user_ID, res_ID))
            {
                Response.Redirect("/Error.aspx?id=1");
            }
            if (!IsPostBack)
            {
                // The default end date is three days after today, in yyyy-MM-dd form.
                txtEndTime.Value = DateTime.Now.AddDays(3).ToString("yyyy-MM-dd");
                zp_ReleaseJobBiz ReleaseBiz = new zp_ReleaseJobBiz();
                DataSet ReleaseDs = new DataSet();
                ReleaseDs = ReleaseBiz.GetTop4RelNameByComID(SoftClass.Instance.GetByKey("UserID").ToString());
                // The empty-valued placeholder goes first, so no job is chosen until the user
                // picks one.
                selJob.Items.Add(new ListItem("==请选择职位==", ""));
                foreach (DataRow dr in ReleaseDs.Tables[0].Rows)
                {
                    selJob.Items.Add(new ListItem(dr["rel_Name"].ToString(), dr["rel_ID"].ToString()));
                }

                //----简历基本信息
                zp_CompanyResumeBiz crbiz = new zp_CompanyResumeBiz();
                DataSet ds = crbiz.GetThisResume(res_ID);

                string tableStr = "";
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    tableStr += " <tr valign=\"middle\" id=\"resTable\"  class=\"rowcontent\">";
                    // The ID is URL-encoded for the query string and then attribute-encoded, and
                    // the name is HTML-encoded, because both go into raw markup.
                    tableStr += "<td height=\"25px\"><a   href=\"/ResumeDetail.aspx?res_ID=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(dr["res_ID"].ToString())) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(dr["ub_Name"].ToString()) + "</a></td>";
                    // ub_Sex "0" shows 男 and any other value shows 女.
                    tableStr += "<td>" + (dr["ub_Sex"].ToString() == "0" ? "男" : "女") + "</td>";
                    tableStr += "<td>" + SoftClass.Instance.getAge(dr["ub_Birthday"].ToString()) + "</td>";
                    tableStr += "<td>" + HttpUtility.HtmlEncode(dr["qua_Name"].ToString()) + "</td>";
                    tableStr += "<td>" + HttpUtility.HtmlEncode(dr["wt_Name"].ToString()) + "</td>";
                    tableStr += "<td><a href=\"/ResumeDetail.aspx?res_ID=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(dr["res_ID"].ToString())) + "\" target=\"_blank\">简历</a></td>";
                    tableStr += "</tr>";
                    tableStr += "<tr class=\"getlist_line\"><td colspan=\"10\"></td></tr>";
                }
                // With no rows from GetThisResume, the table body is set to an empty string.
                resTable.InnerHtml = tableStr;
            }
        }
    }
}
