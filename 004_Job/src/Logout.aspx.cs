/*
 * Logs out by removing the UserID, UserName, UserRole and UserType entries from SoftClass's store,
 * then redirects to /Index.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;

namespace Job
{
    public partial class Logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            global::Job.Common.SoftClass.Instance.RemoveByKey("UserID");
            global::Job.Common.SoftClass.Instance.RemoveByKey("UserName");
            global::Job.Common.SoftClass.Instance.RemoveByKey("UserRole");
            global::Job.Common.SoftClass.Instance.RemoveByKey("UserType");
            // The redirect comes last, so all four entries are gone before the index page loads.
            Response.Redirect("/Index.aspx");
        }
    }
}
