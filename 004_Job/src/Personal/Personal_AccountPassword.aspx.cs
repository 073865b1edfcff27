using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;



namespace Job.Personal
{
    public partial class Personal_AccountPassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidatePersonalCook("UserID")) { Response.Redirect("Personal_Login.aspx"); }
        }
    }
}
