/*
 * Deletes one saved job for the current user and then returns to the favorites list; the page has
 * no UI of its own. Page_Load fills the two fields from the user store and the query string, then
 * performs the delete on the first request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;

namespace Job.Personal
{
    public partial class Personal_DeleteJobFavorite : System.Web.UI.Page
    {
        /// <summary>
        /// Both fields are filled by GetUserID and GetJSID in Page_Load and read by DeleteJobStow
        /// during the same request.
        /// </summary>
        private string user_ID = "";
        private string js_ID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(string) ends the response, so a failed check in either getter
            // stops the page before the delete runs.
            GetUserID();
            GetJSID();
            if (!IsPostBack)
            {
                DeleteJobStow();
            }

        }

        /// <summary>
        /// 删除职位收藏
        /// </summary>
        private void DeleteJobStow()
        {
            zp_Biz.zp_JobStowBiz jbll = new zp_Biz.zp_JobStowBiz();
            zp_Model.zp_JobStow jmsg = new zp_Model.zp_JobStow();
            // Convert.ToInt32 throws if the stored ID is not numeric.
            jmsg.User_ID = Convert.ToInt32(user_ID);
            // The user ID is passed inside the model and js_ID as a separate string; both outcomes
            // lead back to Personal_JobFavorite.aspx.
            if (jbll.Delete_JobStow(jmsg, js_ID))
            {
                Response.Redirect("Personal_JobFavorite.aspx");
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"删除失败!\");</script>");
                Response.Redirect("Personal_JobFavorite.aspx");
            }
        }

        /// <summary>
        /// 获取职位ID
        /// </summary>
        private void GetJSID()
        {
            if (string.IsNullOrEmpty(Request.QueryString["js_ID"]))
            {
                Response.Redirect("Personal_Login.aspx");
            }
            else
            {
                js_ID = Request.QueryString["js_ID"];
            }
        }

        /// <summary>
        /// 获取用户ID
        /// </summary>
        private void GetUserID()
        {
            // A result of 1 sends the user to the login page.
            if (ValidatorPage.ValidatorCookAndResID("userID", null) == 1)
            {
                Response.Redirect("Personal_Login.aspx");
            }
            else
            {
                user_ID = SoftClass.Instance.GetByKey("UserID");
            }
        }

    }
}
