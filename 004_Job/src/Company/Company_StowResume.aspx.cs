/*
 * Sends a visitor who fails the company login check to the login page. Otherwise the code-behind
 * does nothing further, and the page comes from its markup and the Top and Bottom user controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using zp_Biz;
using zp_Dao;
using zp_Model;
using Job.Common;
namespace Job.Company
{
    public class Company_StowResume : System.Web.UI.Page
    {
        protected global::Job.Company.UserControl.Top Head;
        protected global::Job.Company.UserControl.Bottom btom;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                //非登录状态跳转到登录页面
                Response.Redirect("Company_Login.aspx");

            }

        }

    }
}
