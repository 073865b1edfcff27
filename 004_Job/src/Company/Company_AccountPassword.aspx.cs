/*
 * Changes a logged-in account's password after checking the old one through a login attempt.
 */
using System;
using Job.Model;
using Job.BLL;
using Job.Common;

namespace Job.Company
{
    public partial class Company_AccountPassword : System.Web.UI.Page
    {
        public string msg = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // A true result sends the visitor to the login page, and the password change runs only
            // on postback.
            if (ValidatorPage.ValidateCompanyCook("UserID"))
                Response.Redirect("Company_Login.aspx");
            else if (IsPostBack)
            {
                //原密码按登录的方式核对，然后修改密码
                zp_Biz.zp_UserBiz ub = new zp_Biz.zp_UserBiz();
                string userID = SoftClass.Instance.GetByKey("UserID");
                // The old password counts as correct only when a login with the stored user name,
                // the MD5 of the old password and type 1 returns the stored UserID.
                if (ub.User_Login(new zp_Model.zp_User { User_Name = SoftClass.Instance.GetByKey("UserName"), User_Pwd = SoftClass.Instance.MD5(Request.Form["txtOldPwd"]), User_Type = 1 }).User_ID.ToString() != userID)
                    msg = "原密码错误!";
                else
                    msg = ub.User_UpdatePwd(new zp_Model.zp_User { User_ID = int.Parse(userID), User_Pwd = SoftClass.Instance.MD5(Request.Form["txtNewPwd"]) }) ? "密码修改成功!" : "密码修改失败!";
            }
        }
    }
}
