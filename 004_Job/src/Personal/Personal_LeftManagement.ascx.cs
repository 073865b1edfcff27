/*
 * User control with an exit link that removes the UserID, UserName and UserType entries held by
 * SoftClass, then redirects to the site root. Its Page_Load does nothing.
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
    public class Personal_LeftManagement : System.Web.UI.UserControl
    {
        protected LinkButton btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        
        protected void btnExit_Click(object sender, EventArgs e)
        {
            // All three keys are removed before the redirect, because Response.Redirect ends the
            // request and nothing after it would run.
            Common.SoftClass.Instance.RemoveByKey("UserID");
            Common.SoftClass.Instance.RemoveByKey("UserName");
            Common.SoftClass.Instance.RemoveByKey("UserType");
            Response.Redirect("/");
        }
    }
}
