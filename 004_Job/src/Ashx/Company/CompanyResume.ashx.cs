/*
 * Handles two ver values, deleteComResume and deleteStowResume, which make the same call: the id
 * list from sd, the current user id and the stow value as an int go to Delete_CompanyResume, and
 * ok is written back. Any other ver value writes nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using Job.Common;
using zp_Biz;


namespace Job.Ashx.Company
{
    public class CompanyResume : Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            string userid = SoftClass.Instance.GetByKey("UserID").ToString();
            string operation = Request["ver"];
            string siid, stowid;
            switch (operation)
            {
                case "deleteComResume":
                     siid = Request["sd"];
                     stowid = Request["stow"];
                    new zp_CompanyResumeBiz().Delete_CompanyResume(siid,userid,ConvertHelper.ToInt32(stowid));
                    Response.Write("ok");
                     break;
                case "deleteStowResume":
                     siid = Request["sd"];
                     stowid = Request["stow"];
                    new zp_CompanyResumeBiz().Delete_CompanyResume(siid, userid, ConvertHelper.ToInt32(stowid));
                    Response.Write("ok");
                    break;
            }


        }
    }
}
