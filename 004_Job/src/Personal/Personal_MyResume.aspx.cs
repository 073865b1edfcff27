/*
 * Shows the logged-in user's resume list. After the cookie check it reads the user id and fills
 * the name and resume-count labels. It then builds htmlResume as table rows for each resume, each
 * with refresh, edit, preview and delete links keyed by the resume id.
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
    public partial class Personal_MyResume : System.Web.UI.Page
    {
        /// <summary>
        /// Set in Page_Load before GetName and GetContent, which both read it.
        /// </summary>
        string user_ID=string.Empty;
        /// <summary>
        /// Stays empty when the user has no resumes; GetContent appends two rows per resume.
        /// </summary>
        public string htmlResume = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A result of 1 sends the visitor to the login page; Response.Redirect ends the
            // response, so the helpers below do not run.
            if (ValidatorPage.ValidatorCookAndResID("userID") == 1)
                Response.Redirect("Personal_Login.aspx");
            user_ID = SoftClass.Instance.GetByKey("UserID");
            GetName();
            GetContent();
        }
        private void GetName()
        {
            zp_ResumeBiz bllUser = new zp_ResumeBiz();
            labName.Text = SoftClass.Instance.GetByKey("UserName");
            labResCount.Text = bllUser.GetResumeCount(user_ID);            
        }
        private void GetContent()
        {
            zp_ResumeBiz bllResume = new zp_ResumeBiz();
            DataTable list = bllResume.GetResumeByUser(user_ID).Tables["zp_Resume"];
            string resume_ID = string.Empty;
            foreach (DataRow item in list.Rows)
            {
                resume_ID = item["res_ID"].ToString();
                htmlResume = htmlResume + "<tr><td>" + HttpUtility.HtmlEncode(item["res_Name"].ToString()) + "</td>";
                htmlResume = htmlResume + "<td>" + item["res_Count"].ToString() + "</td>";
                // The time format yyyy/M/d HH:mm:ss matches the text PersonalAjax returns after a
                // refresh.
                htmlResume +=  "<td><span id='editTime-" + resume_ID + "'>" + Convert.ToDateTime(item["res_EditTime"]).ToString("yyyy/M/d HH:mm:ss") + "<span></td>";
                htmlResume +=  "<td class='special'><a class='ResumeRefresh' href='javascript:void(0)' resume-id='" + resume_ID + "'>刷新</a><a href='/Personal/Personal_Edit.aspx?ResumeID=" + resume_ID + "'>修改</a><a target='_blank' href='/ResumeDetail.aspx?user_ID=" + user_ID + "&res_ID=" + resume_ID + "'>预览</a><a onclick=\"JavaScript:return confirm('确定删除吗？')\" href='Personal_DeleteMyResume.aspx?ResumeID=" + resume_ID + "'>删除</a></td></tr>";
                htmlResume += "<tr class='getlist_line'><td colspan='4'></td></tr>";
            }               
        }
    }
}
