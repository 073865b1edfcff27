/*
 * Handles AJAX logins for company and personal accounts, picking the branch by the "ver" request
 * value. Both branches hash the posted password with MD5 and look the user up by name, hash and
 * type. They then check the lock flag and call Update_ResumeNumAndTime before storing user keys
 * through SoftClass.SetByKey. The reply is written as plain text: either "ok" or an error message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;


namespace Job.Ashx
{
    public partial class UserLogin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            switch (Request["ver"])
            {
                case "companyLogin":
                    string msg = "";
                    zp_Biz.zp_UserBiz ubll = new zp_Biz.zp_UserBiz();
                    // User_Type 1 limits the lookup to company accounts; the personal branch uses
                    // 0 instead.
                    zp_Model.zp_User umsg = ubll.User_Login(new zp_Model.zp_User()
                    {
                        User_Name = Request.Form["txtUsername"],
                        User_Pwd = SoftClass.Instance.MD5(Request.Form["txtPassword"]),
                        User_Type = 1
                    });
                    // A returned User_ID of 0 means no matching user was found.
                    if (umsg.User_ID.ToString() != "0")
                    {
                        // Only a lock value of "1" blocks the login.
                        if (umsg.User_IsLock.ToString() != "1")
                        {
                            // The user keys are written only after this update succeeds. A failed
                            // update returns the same message as a wrong password, so the client
                            // cannot tell the two cases apart.
                            if (ubll.Update_ResumeNumAndTime(umsg.User_ID.ToString()))
                            {
                                SoftClass.Instance.SetByKey("UserName", umsg.User_Name.ToString());
                                SoftClass.Instance.SetByKey("UserID", umsg.User_ID.ToString());
                                // Only the company branch stores UserRole.
                                SoftClass.Instance.SetByKey("UserRole", umsg.User_Role.ToString());
                                SoftClass.Instance.SetByKey("UserType", "1");
                                msg = "ok"; //登陆成功
                            }
                            else msg = "登陆失败,用户名或密码错误!";
                        }
                        else msg = "您的账号因故已经锁定，如有疑问请联系在线客服!";
                    }
                    else msg = "登陆失败,用户名或密码错误!";
                    Response.Write(msg);
                    break;
                case "personalLogin":
                    string msg1 = "";
                    zp_Biz.zp_UserBiz ubll1 = new zp_Biz.zp_UserBiz();
                    zp_Model.zp_User umsg1 = ubll1.User_Login(new zp_Model.zp_User()
                    {
                        User_Name = Request.Form["txtUsername"],
                        User_Pwd = SoftClass.Instance.MD5(Request.Form["txtPassword"]),
                        User_Type = 0
                    });
                    if (umsg1.User_ID.ToString() != "0")
                    {
                        if (umsg1.User_IsLock.ToString() != "1")
                        {
                            if (ubll1.Update_ResumeNumAndTime(umsg1.User_ID.ToString()))
                            {
                                // When chk converts to true, each key is set with an extra
                                // argument of 120; otherwise the two-argument overload is used.
                                bool cbl = ConvertHelper.ToBoolean(Request["chk"]);
                                if (cbl)
                                {
                                    SoftClass.Instance.SetByKey("UserName", umsg1.User_Name.ToString(),120);
                                    SoftClass.Instance.SetByKey("UserID", umsg1.User_ID.ToString(), 120);
                                    SoftClass.Instance.SetByKey("UserType", "0", 120);
                                }else{
                                    SoftClass.Instance.SetByKey("UserName", umsg1.User_Name.ToString());
                                    SoftClass.Instance.SetByKey("UserID", umsg1.User_ID.ToString());
                                    SoftClass.Instance.SetByKey("UserType", "0");
                                }
                                
                                msg1 = "ok"; //登陆成功
                            }
                            else msg1 = "登陆失败,用户名或密码错误!";
                        }
                        else msg1 = "您的账号因故已经锁定，如有疑问请联系在线客服!";
                    }
                    else msg1 = "登陆失败,用户名或密码错误!";
                    Response.Write(msg1);
                    break;
            }
        }
    }
}
