/*
 * Sends the visitor to Company_Login.aspx whenever ValidatorPage.ValidateCompanyCook("UserID")
 * returns true; otherwise the page runs no server-side logic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Job.Common;

namespace Job.Company
{
    public partial class Company_JobManage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                Response.Redirect("Company_Login.aspx");
            }
        }

    }
}
