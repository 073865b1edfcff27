/*
 * Personal-area page that lists the logged-in user's saved jobs. Page_Load sends the visitor to
 * Personal_Login.aspx when ValidatePersonalCook("UserID") returns true. JobFavorite reads the user
 * id stored under the UserID key, fetches that user's zp_JobStow rows, builds table rows into
 * strhtml and shows the row count in labNumber.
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
using zp_Model;

namespace Job.Personal
{
    public class Personal_JobFavorite : System.Web.UI.Page
    {
        public string strhtml = string.Empty;

        protected HtmlForm form1;
        protected global::Job.Personal.UserControl.Top Top1;
        protected Label labNumber;
        protected global::Job.Personal.UserControl.Bottom Bottom1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidatePersonalCook("UserID"))
            {
                // Passing false lets the current request finish instead of ending the response, so
                // the rest of the page cycle still runs.
                Response.Redirect("Personal_Login.aspx", false);
            }
        }
        //*************显示职位收藏********************   
        public void JobFavorite()
        {
            string userid = SoftClass.Instance.GetByKey("UserID");
            zp_JobStowBiz jtbiz = new zp_JobStowBiz();
            DataTable jdt = jtbiz.GetJobStow(userid).Tables["zp_JobStow"];
            foreach (DataRow dr in jdt.Rows)
            {
                // Each call appends to strhtml, so calling JobFavorite twice in one request
                // repeats the rows; job and company names are HTML-encoded.
                strhtml += "<tr><td><a target='_blank' href='/Job/Job_JobDetail.aspx?com_ID=" + dr["com_ID"] + "&rel_ID=" + dr["rel_ID"].ToString() +
                           "'>" + HttpUtility.HtmlEncode(dr["rel_Name"].ToString()) + "</a></td>";
                strhtml += "<td><a href='/Job/Job_CompanyDetail.aspx?com_ID=" + dr["com_ID"] + "'>" + HttpUtility.HtmlEncode(dr["com_Name"].ToString()) + "</a></td>";
                strhtml += "<td>" + Convert.ToDateTime(dr["js_StowTime"]).ToString("yyyy-MM-dd") + "</td>";
                strhtml += "<td>" + Convert.ToDateTime(dr["rel_EndTime"]).ToString("yyyy-MM-dd") + "</td>";
                strhtml += "<td><a onclick=\"JavaScript:return confirm('确定删除吗？')\" href=\"Personal_DeleteJobFavorite.aspx?js_ID=" +
                           dr["js_ID"] + "\" >删除</a></td></tr>";
            }
            labNumber.Text = jdt.Rows.Count.ToString();
        }
    }
}
