/*
 * Registration confirmation page for personal users. On first load it redirects anyone who fails
 * the personal check to the login page. Otherwise it copies the user's name and email into public
 * fields that the markup displays.
 */
using System;
using zp_Model;
using zp_Biz;
using Job.Common;

namespace Job.Personal
{
    /// <summary>
    /// Personal_RegisterOk ====>会员中心，添加简历成功！
    /// </summary>
    public partial class Personal_RegisterOk : System.Web.UI.Page
    {
        /// <summary>
        /// These are filled only on the first load, so they stay empty on a postback.
        /// </summary>
        public string strUserName = "";
        public string strUserEmail = "";

        #region PageLoad
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (ValidatorPage.ValidatePersonalCook("UserID"))
                {
                    Response.Redirect("Personal_Login.aspx");
                }
                else
                {
                    zp_UserBiz myUser = new zp_UserBiz();
                    zp_User modelUser = myUser.GetUserAllInfo(SoftClass.Instance.GetByKey("UserID"));
                    strUserName = modelUser.User_Name;
                    strUserEmail = modelUser.User_Email;
                }
            }
        }
        #endregion
    }
}
