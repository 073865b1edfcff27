/*
 * Lists the signed-in seeker's job applications as HTML table rows. Page_Load only sends users for
 * whom ValidatePersonalCook returns true to the login page. JobAppList, which nothing in this
 * class calls, fetches the first page of eight applications, appends one row per application to
 * strhtml and writes the count it gets back to labNumber.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using zp_Biz;
using Job.Common;
namespace Job.Personal
{
    public class Personal_JobAppList : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected global::Job.Personal.UserControl.Top Top1;
        protected Label labNumber;
        protected global::Job.Personal.UserControl.Bottom Bottom1;
        /// <summary>
        /// Appended to and never reset, so calling JobAppList twice in one request repeats every
        /// row.
        /// </summary>
        public string strhtml = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidatePersonalCook("UserID"))
            {
                Response.Redirect("Personal_Login.aspx", false);
            }
        }
        public void JobAppList()
        {
            string user_ID = SoftClass.Instance.GetByKey("UserID");
            zp_JobApplyBiz biz = new zp_JobApplyBiz();
            int number = 0;
            // Page number and size are passed as strings; number comes back through the out
            // parameter and is shown in labNumber.
            DataTable dt_Collect = biz.GetJobApplyPage(user_ID, "1", "8", out number).Tables[0];
            foreach (DataRow dr in dt_Collect.Rows)
            {
                // Job and company names go through HtmlEncode, and dates are written as
                // yyyy-MM-dd.
                strhtml += "<tr><a target='_blank' href=\"/Job/Job_JobDetail.aspx?com_ID=" + dr["com_ID"] + "&rel_ID=" + dr["rel_ID"].ToString() + "\"><td>" + HttpUtility.HtmlEncode(Convert.ToString(dr["rel_Name"])) + "</a></td>";
                strhtml += "<td><a href='/Job/Job_CompanyDetail.aspx?com_ID=" + dr["com_ID"] + "'>" + HttpUtility.HtmlEncode(Convert.ToString(dr["com_Name"])) + "</a></td>";
                strhtml += "<td>" + Convert.ToDateTime(dr["ja_ApplyTime"]).ToString("yyyy-MM-dd") + "</td>";
                strhtml += "<td>" + Convert.ToDateTime(dr["rel_EndTime"]).ToString("yyyy-MM-dd") + "</td>";
                // The confirm dialog must return true for the link to open
                // Personal_DeleteJobAppList, which deletes by ja_ID on its first load.
                strhtml += "<td><a onclick=\"JavaScript:return confirm('确定删除吗？')\" href=\"Personal_DeleteJobAppList.aspx?ja_ID=" + dr["ja_ID"] + "\" >删除</a></td></tr>";
            }
            labNumber.Text = number.ToString();
        }
    }
}
