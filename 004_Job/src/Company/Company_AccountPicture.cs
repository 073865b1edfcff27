/*
 * Shows the logged-in company's stored photo. A true result from the cookie check redirects to
 * login; otherwise, a request that is not a postback loads the photo by user ID and sets the image
 * source.
 */
using System;
using System.Web;
using zp_Biz;
using zp_Model;
using Job.Common;

namespace Job.Company
{
    public class Company_AccountPicture : System.Web.UI.Page
    {
        protected UserControl.Top Head;
        protected System.Web.UI.HtmlControls.HtmlImage imgPhoto;
        protected UserControl.Bottom btom;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                Response.Redirect("Company_Login.aspx", true);
            }
            else
            { 
                if (!this.Page.IsPostBack)
                {
                    zp_PhotoBiz pb = new zp_PhotoBiz();
                    zp_Model.zp_Photo photo = pb.GetPhoto(SoftClass.Instance.GetByKey("UserID"));
                    // A P_ID of 0 means there is no photo record, so the image keeps its existing
                    // source.
                    if (photo.P_ID != 0)
                    {
                        imgPhoto.Src = photo.P_UserPhotoPath;
                    }
                }
                
            }
        }
    }
}
