/*
 * On first load, fills the account panel with the current user's email, display name, two contact
 * numbers and photo. Page_Load reads the user id with Common.SoftClass.Instance.GetByKey and hands
 * it to GetPhoto. GetPhoto chooses between the stored photo path and a shared placeholder image.
 * Nothing runs on postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using zp_Biz;
using zp_Model;


namespace Job.Personal.UserControl
{
    public partial class Index_Account : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request fills the controls, so postbacks skip every lookup below.
            if (!IsPostBack)
            {
                #region 显示个人基本信息
                string user_id = Common.SoftClass.Instance.GetByKey("UserID");
                zp_UserBasicInfoBiz userInfo_biz = new zp_UserBasicInfoBiz();
                zp_Model.zp_UserBasicInfo UserBasic = userInfo_biz.Select_UserBasicInfo(user_id);
                zp_Model.zp_User model_User = new zp_UserBiz().GetUserAllInfo(user_id);
                // A missing user record gives an empty email instead of a null.
                email.Text = model_User == null ? "" : model_User.User_Email;
                labName.Text = Common.SoftClass.Instance.GetByKey("UserName");
                // The name from GetByKey("UserName") stays unless the basic-info record has a
                // name. Only then are the name and both phone numbers replaced, HTML-encoded so
                // stored text shows as literal characters.
                if (!string.IsNullOrEmpty(UserBasic.Ub_Name))
                {
                    labName.Text = HttpUtility.HtmlEncode(UserBasic.Ub_Name);
                    mobile.Text = HttpUtility.HtmlEncode(UserBasic.Ub_ContactNumber1);
                    labTele.Text = HttpUtility.HtmlEncode(UserBasic.Ub_ContactNumber2);
                }
                #endregion

                #region 显示个人照片
                GetPhoto(user_id);
                #endregion
            }
        }

        #region 显示个人照片
        /// <summary>
        /// 显示个人照片
        /// </summary>
        /// <param name="user_ID"></param>
        public void GetPhoto(string user_ID)
        {
            zp_PhotoBiz biz = new zp_PhotoBiz();//显示个人照片
            zp_Model.zp_Photo zp_Photo = new zp_Model.zp_Photo();
            zp_Photo = biz.GetPhoto(user_ID);

            // A P_ID of 0 means no photo row came back for this user.
            if (zp_Photo.P_ID != 0)                 //如果存在照片
            {
                // Only a P_IsOpen of exactly 1 shows the stored path as it is; any other value,
                // not just 0, falls to the placeholder.
                if (zp_Photo.P_IsOpen == 1)         //如果“是否公开”字段为1 则显示照片
                {
                    string controlPath = zp_Photo.P_UserPhotoPath;
                    

                    this.img_Photo.ImageUrl = controlPath;
                    
                   
                }
                else     //如果“是否公开”字段为0 则显示“隐藏的照片”
                {
                    // Hidden and missing photos both get this same placeholder URL, built from the
                    // cached configured host.
                    this.img_Photo.ImageUrl ="http://"+ Bzp_Config.Instance.GetModelCache().WebHttp + "/image/PersonPhoto.gif";
                }
            }
            else     //如果不存在照片 显示一张默认的照片
            {
                this.img_Photo.ImageUrl = "http://" + Bzp_Config.Instance.GetModelCache().WebHttp + "/image/PersonPhoto.gif";
            }
        }
        #endregion
    }
}
