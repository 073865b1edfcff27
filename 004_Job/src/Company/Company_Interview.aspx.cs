/*
 * Company interview page that sends the visitor to Company_Login.aspx when
 * ValidatorPage.ValidateCompanyCook("UserID") returns true, and otherwise renders with its Top and
 * Bottom controls.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using Job.Common;

namespace Job.Company
{
public class Company_Interview : System.Web.UI.Page
{
    protected global::Job.Company.UserControl.Top Head;
    protected global::Job.Company.UserControl.Bottom btom;

    protected void Page_Load(object sender, EventArgs e)
    {
        //检查是否有权限
        if (ValidatorPage.ValidateCompanyCook("UserID"))
        {
            Response.Redirect("Company_Login.aspx");
            return;
        }
    }
}
}
