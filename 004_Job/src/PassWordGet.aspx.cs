/*
 * Resets a forgotten password. After both text boxes pass the empty check, it finds the user by
 * name and requires the stored email to equal the typed one. It then stores the MD5 of a new
 * random number and mails that number using the configured template. Every outcome is reported
 * with a startup alert script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Job.Common;
using zp_Biz;
using zp_Model;

namespace Job
{
    public partial class PassWordGet : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns 1 after alerting on the first blank field, checking email before name, and
        /// returns 0 when both have text after trimming.
        /// </summary>
        private int WebValidator()
        {
            if (txtEmiail.Text.Trim() == "")
            {
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"请输入邮箱!\");</script>");
                return 1;
            }
            else if (txtName.Text.Trim() == "")
            {
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"请输入用户名!\");</script>");
                return 1;
            }

            else
                return 0;
        }
        protected void btnOk_Click(object sender, EventArgs e)
        {

            if (WebValidator() != 0)
                return;

            zp_UserBiz userBll = new zp_UserBiz();
            // The lookup and the email comparison use the untrimmed text, and == compares the
            // email case-sensitively.
            zp_User USER = userBll.GetUserEmailID(txtName.Text);
            if (USER != null)
            {
                if (USER.User_Email == txtEmiail.Text)
                {
                    int newPass;
                    using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                    {
                        byte[] buf = new byte[4];
                        rng.GetBytes(buf);
                        // The remainder lies in 0..9899898, so the password falls in
                        // 100000..9999998, six or seven digits. For example, a random value of
                        // 9899900 leaves 1 and gives 100001.
                        newPass = 100000 + (int)(BitConverter.ToUInt32(buf, 0) % (9999999 - 100000));
                    }
                    zp_User newUser = new zp_User();
                    newUser.User_ID = USER.User_ID;
                    // Only the MD5 of the decimal string is stored, and the plain number is used
                    // only in the email.
                    newUser.User_Pwd = SoftClass.Instance.MD5(newPass.ToString());
                    bool bll = userBll.User_UpdatePwd(newUser);

                    // The password is already changed when mailing starts, so if sending throws,
                    // the catch alert sends the user to support to recover it.
                    if (bll)
                    {
                        try
                        {
                            MEmailConfig m = EmailConfig.GetModel();
                            Mzp_Config config = Bzp_Config.Instance.GetModelCache();
                            List<string> receive = new List<string>();
                            receive.Add(txtEmiail.Text);

                            // The template's {$LoginName$} and {$UserPass$} markers are filled
                            // with the typed name and the new number.
                            SoftClass.Instance.SendEmail(m.WebEmailName, m.WebEmailPass, m.WebEmailServer, config.WebName + ":密码找回", m.GetPassContent.Replace("{$LoginName$}", txtName.Text).Replace("{$UserPass$}", newPass.ToString()), receive, config.WebName);
                            ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"恭喜！密码找回成功,请尽快登陆会员中心修改密码!\");</script>");
                        }
                        catch (Exception)
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"邮件发送失败.请致电网站客服找回您的密码!\");</script>");
                        }
                    }
                    else
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"找回失败,请致电网站客服找回您的密码!\");</script>");
                    }
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"找回失败,你输入的E-Mail信息不匹配!\");</script>");

                }
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"找回失败,你输入的信息不配置!\");</script>");
            }
        }
    }
}
