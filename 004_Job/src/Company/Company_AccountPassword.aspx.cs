using System;
using Job.Model;
using Job.BLL;
using Job.Common;

namespace Job.Company
{
    public partial class Company_AccountPassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidateCompanyCook("UserID"))
                Response.Redirect("Company_Login.aspx");
        }
    }
}
