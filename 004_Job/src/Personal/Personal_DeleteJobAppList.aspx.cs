/*
 * Deletes one job application for the signed-in seeker and then returns to the application list.
 * Page_Load runs GetUserID and then GetJAID, and only on a first (non-postback) request does it
 * call DeleteJobApply. Each getter sends the browser to the login page when its input is missing,
 * and Response.Redirect without a second argument ends the request, so no later step runs.
 */
namespace Job.Personal
{
    using global::Job.Common;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using zp_Biz;
    using zp_Model;

    public class Personal_DeleteJobAppList : Page
    {
        /// <summary>
        /// Filled from the "UserID" key of SoftClass; DeleteJobApply converts it with
        /// Convert.ToInt32 into the model's user id.
        /// </summary>
        private string user_ID = "";
        private string ja_ID = "";
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.GetUserID();
            this.GetJAID();
            if (!this.IsPostBack)
            {
                this.DeleteJobApply();
            }
        }

        private void DeleteJobApply()
        {
            zp_JobApplyBiz biz = new zp_JobApplyBiz();
            // The model carries only the user id; the application id goes to Delete_JobApply as a
            // separate string argument.
            zp_JobApply model = new zp_JobApply {
                User_ID = Convert.ToInt32(this.user_ID)
            };
            if (biz.Delete_JobApply(model, this.ja_ID))
            {
                base.Response.Redirect("Personal_JobAppList.aspx");
            }
            else
            {
                base.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"删除失败!\");</script>");
                base.Response.Redirect("Personal_JobAppList.aspx");
            }
        }

        private void GetJAID()
        {
            if (string.IsNullOrEmpty(base.Request.QueryString["ja_ID"]))
            {
                base.Response.Redirect("Personal_Login.aspx");
            }
            else
            {
                this.ja_ID = base.Request.QueryString["ja_ID"];
            }
        }

        private void GetUserID()
        {
            // A result of 1 from ValidatorCookAndResID is treated as not signed in.
            if (ValidatorPage.ValidatorCookAndResID("userID", null) == 1)
            {
                base.Response.Redirect("Personal_Login.aspx");
            }
            else
            {
                this.user_ID = SoftClass.Instance.GetByKey("UserID");
            }
        }
    }
}
