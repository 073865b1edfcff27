/*
 * Handles the "recommend to friends" request. It first checks a one-time verification code held in
 * session. If the code matches, it emails the posted text to the posted address using the site's
 * configured mail account. A short status string is written back in every case.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;

namespace Job.Ashx
{
    public partial class Mail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string userid = SoftClass.Instance.GetByKey("UserID").ToString();
            switch (Request["ver"])
            {
                case "recommendYouFriends":
                    string errorInfo="";
                    object checkCode = Session[Config.GetCheckCodeSessionKey()];
                    // The code is removed from session before the comparison, so each stored code
                    // can be checked only once; a second attempt reports it as expired.
                    Session.Remove(Config.GetCheckCodeSessionKey());
                    if (checkCode == null)
                    {
                        errorInfo = "验证码过期.";
                    }
                    else if (checkCode.ToString() != HttpUtility.UrlDecode(Request["code"]))
                    {
                        errorInfo = "验证码错误!";
                    }
                    else
                    {
                        try
                        {
                            MEmailConfig econfig = EmailConfig.GetModel();
                            zp_Model.Mzp_Config mconfig = zp_Biz.Bzp_Config.Instance.GetModelCache();
                            List<string> emailBox = new List<string>();
                            emailBox.Add(HttpUtility.UrlDecode(Request["email"]));
                            string body = HttpUtility.UrlDecode(Request["info"]);
                            // The subject joins a fixed prefix with the raw username request
                            // value. The body is the decoded info value, and the sender name comes
                            // from the cached site config.
                            SoftClass.Instance.SendEmail(econfig.WebEmailName, econfig.WebEmailPass, econfig.WebEmailServer, ("您的朋友" + Request["username"] + "给您的职位推介"), body, emailBox, mconfig.WebName);
                        }
                        catch (Exception)
                        {

                        }
                        // Any exception from building or sending the mail is caught and dropped,
                        // so a matching code always yields "ok".
                        errorInfo = "ok";
                    }
                    Response.Write(errorInfo);
                    break;
            }
        }
    }
}
