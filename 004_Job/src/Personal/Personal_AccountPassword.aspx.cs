/*
 * Lets a signed-in personal user change their password. The old password is verified by repeating
 * the login lookup, and only after that is the new hash saved.
 */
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
            // Redirects to the login page when ValidatePersonalCook returns true.
            if (ValidatorPage.ValidatePersonalCook("UserID")) { Response.Redirect("Personal_Login.aspx"); }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            zp_Biz.zp_UserBiz ubll = new zp_Biz.zp_UserBiz();
            // Uses the user name stored at login together with type 0, so only personal accounts
            // can match.
            zp_Model.zp_User user = ubll.User_Login(new zp_Model.zp_User() { User_Name = SoftClass.Instance.GetByKey("UserName"), User_Pwd = SoftClass.Instance.MD5(txtOldPwd.Value), User_Type = 0 });
            // A failed update also shows the "old password wrong" message.
            if (user.User_ID != 0 && ubll.User_UpdatePwd(new zp_Model.zp_User() { User_ID = user.User_ID, User_Pwd = SoftClass.Instance.MD5(txtNewPwd.Value) }))
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('密码修改成功!');</script>");
            else
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('密码修改失败,原密码错误!');</script>");
        }
    }
}
