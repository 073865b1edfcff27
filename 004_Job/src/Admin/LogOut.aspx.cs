/*
 * Logs the user out by removing the user name, type, role and admin-login values that
 * SoftClass.Instance holds under the keys Config supplies, then redirects to the site root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Job.Common;

namespace Job.Admin
{
    public class LogOut : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            SoftClass.Instance.RemoveByKey(Config.GetUserNameSessionKey());
            SoftClass.Instance.RemoveByKey(Config.GetTypeSessionKey());
            SoftClass.Instance.RemoveByKey(Config.GetRoleSessionKey());
            SoftClass.Instance.RemoveByKey(Config.GetAdminLoginSessionKey());
            SoftClass.Instance.RemoveByKey(Config.GetTypeSessionKey());
            // The redirect comes last so that every key is already removed when the browser asks
            // for the root.
            Response.Redirect("/");
        }
    }
}
