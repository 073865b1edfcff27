/*
 * Page that deletes one résumé by ID and sends the browser back to Personal_MyResume.aspx. GetID
 * normalises the ResumeID query value, then ValidatorPage.ValidatorCookAndResID checks it against
 * the userID value. A result of 1 redirects to login and 2 to the error page. Any other result
 * lets Delete run on a non-postback request, and Delete reports its outcome through a startup
 * script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Job.Personal
{
    public class Personal_DeleteMyResume : System.Web.UI.Page
    {
        protected HtmlForm form1;

        private string resumeID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            GetID();
            // The check is called a second time to test for 2 when the first call does not return
            // 1.
            if (ValidatorPage.ValidatorCookAndResID("userID", resumeID) == 1)
            {
                Response.Redirect("Personal_Login.aspx");
            }
            else if (ValidatorPage.ValidatorCookAndResID("userID", resumeID) == 2)
            {
                Response.Redirect("Personal_Error.aspx");
            }
            else
            {
                if (!IsPostBack)
                {
                    Delete();
                }
            }
        }
        /// <summary>
        /// 取得id
        /// </summary>
        private void GetID()
        {
            try
            {
                if (Request.QueryString["ResumeID"] != null)
                {
                    resumeID = Request.QueryString["ResumeID"].ToString();
                    // Round-trips through Convert.ToInt32, so "042" becomes "42", and non-numeric
                    // text throws into the catch block.
                    resumeID = Convert.ToInt32(resumeID).ToString();
                }
                else
                {
                    // A missing ResumeID becomes "0" and still goes through the check in
                    // Page_Load.
                    resumeID = "0";
                }
            }
            catch (Exception)
            {
                // Response.Redirect ends the request, so an unparsed resumeID never reaches the
                // check or Delete.
                Response.Redirect("Personal_Error.aspx");
            }
        }
        /// <summary>
        /// 根据ID，删除简历
        /// </summary>
        private void Delete()
        {
            zp_Model.zp_Resume model = new zp_Model.zp_Resume();
            // resumeID is already a plain integer string here, so this conversion yields the same
            // value that was checked.
            model.Res_ID = Convert.ToInt32(resumeID);
            zp_Biz.zp_ResumeBiz resume = new zp_Biz.zp_ResumeBiz();
            if (resume.Delete_Resume(model))
            {
                // On success, a script sends the browser back to the résumé list; on failure, an
                // alert runs before the same redirect.
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>window.location='Personal_MyResume.aspx';</script>");
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"删除失败!\");window.location='Personal_MyResume.aspx';</script>");
            }
        }


    }
}
