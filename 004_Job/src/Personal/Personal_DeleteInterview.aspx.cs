/*
 * Page that deletes one interview entry for the logged-in personal user and returns to
 * Personal_Interview.aspx. Page_Load first resolves the user through GetUserID. It then requires
 * an ID query value and checks it, together with the user ID, through
 * ValidatorPage.ValidatePersonalinterview. Each failed check redirects, and Response.Redirect ends
 * the request, so the deletion runs only after both checks pass and only on a non-postback
 * request.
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
    public class Personal_DeleteInterview :System.Web.UI.Page
    {
        protected HtmlForm form1;

        private string user_ID = "";
        private string ID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Must run first, because user_ID is passed to the interview check below.
            GetUserID();
            if (string.IsNullOrEmpty(Request.QueryString["ID"])) Response.Redirect("/Error.aspx?id=8");
            ID = Request.QueryString["ID"];
            // A true result sends the user to the error page; only a false result lets the
            // deletion go ahead.
            if (ValidatorPage.ValidatePersonalinterview(user_ID, ID))
            {
                Response.Redirect("/Error.aspx?id=8");
            }
            else
            {
                if (!IsPostBack)
                {
                    DeletePersonalInterview();
                }
            }
        }

        /// <summary>
        /// 删除个人面试邀请
        /// </summary>
        private void DeletePersonalInterview()
        {
            zp_Biz.Bzp_Interview inter = new zp_Biz.Bzp_Interview();
            // Passes the ID, the fixed argument "0" and the user ID, which is read again from
            // SoftClass rather than taken from the user_ID field.
            if (inter.DeleteInterview(ID, "0", global::Job.Common.SoftClass.Instance.GetByKey("UserID").ToString()))
            {
                Response.Redirect("Personal_Interview.aspx");
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"删除失败!\");</script>");
                Response.Redirect("Personal_Interview.aspx");
            }
        }

        private void GetUserID()
        {
            // A true result from the cookie check sends the user to the login page.
            if (ValidatorPage.ValidatePersonalCook("UserID"))
            {
                Response.Redirect("Personal_Login.aspx");
            }
            else
            {
                user_ID = global::Job.Common.SoftClass.Instance.GetByKey("UserID");
            }
        }
    }
}
