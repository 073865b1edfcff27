/*
 * Provides an exit button that removes UserID and UserName from SoftClass's store and redirects to
 * the site root.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Model;
using Job.BLL;
using Job.Common;

namespace Job.Personal
{
    public partial class Personal_Top : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnExit_Click(object sender, EventArgs e)
        {
            // UserRole and UserType are left in place, unlike on Logout.aspx.
            global::Job.Common.SoftClass.Instance.RemoveByKey("UserID");
            global::Job.Common.SoftClass.Instance.RemoveByKey("UserName");
            Response.Redirect("/");
        }
    }
}
