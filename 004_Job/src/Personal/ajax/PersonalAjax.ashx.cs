/*
 * Answers form posts with plain text. ProcessRequest runs the cookie check, and when it passes,
 * html picks an action from the operation form value: refresh one resume's edit time, refresh
 * several, or save the user's basic information. The refresh actions first confirm through
 * IsOwnResume that each id belongs to the logged-in user, then reply with the current time or
 * Flase. The save action loads or creates the basic-info record and replies True or False.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Job.Common;
using zp_Biz;
using zp_Model;
using System.Data;

namespace Job.Personal.ajax
{
    public class PersonalAjax : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // When ValidatePersonalCook returns true, False is written and no operation runs.
            if (ValidatorPage.ValidatePersonalCook("UserID"))
                context.Response.Write("False");
            else
            context.Response.Write(html(context));
        }

        public string html(HttpContext context)
        {           
            string sign = context.Request.Form["operation"];
            string ResumeId = context.Request.Form["ResumeId"];
            switch (sign)
            {
                case "resumeRefresh":
                    {
                         zp_ResumeBiz dal = new zp_ResumeBiz();
                         // Ownership is checked before ResEditTime, and && stops there, so an id
                         // outside the user's list never reaches the update.
                         if (IsOwnResume(dal, ResumeId) && dal.ResEditTime(ResumeId))
                        return DateTime.Now.ToString("yyyy/M/d HH:mm:ss");
                        else
                    return "Flase";
                    }
                case "resumeRefreshAll":
                    {
                        zp_ResumeBiz dal = new zp_ResumeBiz();
                        // Ids are split on commas with empty parts dropped, and each is trimmed
                        // before the ownership test: 12, 15, becomes 12 and 15. ResEditTimeAll
                        // receives the untrimmed original string, and an empty list returns Flase.
                        string[] ids = (ResumeId ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (ids.Length > 0 && Array.TrueForAll(ids, id => IsOwnResume(dal, id.Trim())) && dal.ResEditTimeAll(ResumeId))
                            return DateTime.Now.ToString("yyyy/M/d HH:mm:ss");
                        else
                            return "Flase";
                    }
                case "editBasicInfo":
                    return SaveBasicInfo(context);
                default:
                    return "False";
            }
        }
        /// <summary>
        /// 个人简历基本信息修改
        /// </summary>
        /// <param name="context">请求</param>
        public string SaveBasicInfo(HttpContext context)
        {
            zp_UserBasicInfoBiz bllUserBasicInfo = new zp_UserBasicInfoBiz();
            // 获取个人基本信息
            var UserID = SoftClass.Instance.GetByKey("UserID");
            // The existing record is loaded first so that fields not set below keep their stored
            // values.
            zp_UserBasicInfo UserBasicInfo = bllUserBasicInfo.Select_UserBasicInfo(UserID);

            // Fields read with ToString must be present, and those passed to int.Parse must also
            // be numeric, or an exception ends the request.
            UserBasicInfo.Ub_Name = context.Request.Form["UserName"].ToString();
            UserBasicInfo.Ub_Sex = int.Parse(context.Request.Form["UserSex"].ToString());
            UserBasicInfo.Ub_MarryState = int.Parse(context.Request.Form["Marriage"].ToString());
            UserBasicInfo.Ub_Birthday = Convert.ToDateTime(context.Request.Form["UserBirthday"]);
            UserBasicInfo.Ub_Hight = context.Request.Form["UserHight"].ToString();
            UserBasicInfo.Ub_Contry = context.Request.Form["Countrylevel"].ToString();
            // Each address is reduced to one city code by GetCityId from its three select values;
            // if all three are empty, the code is 0.
            string cityJZ = GetCityId(context.Request.Form["currentAreaS"], context.Request.Form["currentAreaC"], context.Request.Form["currentAreaX"]);
            UserBasicInfo.City_CodeJZ = ConvertHelper.ToInt32(cityJZ);
            string cityHK = GetCityId(context.Request.Form["accountAreaS"], context.Request.Form["accountAreaC"], context.Request.Form["accountAreaX"]);
            UserBasicInfo.City_CodeHK = ConvertHelper.ToInt32(cityHK);
            
            UserBasicInfo.Cer_ID = Convert.ToInt32(context.Request.Form["IdcardType"]);
            UserBasicInfo.Ub_Certificate = context.Request.Form["IdcardCode"].ToString();
            UserBasicInfo.Qua_ID = Convert.ToInt32(context.Request.Form["Education"]);
            UserBasicInfo.Ub_GraduationTime = context.Request.Form["GraduationTime"];
            UserBasicInfo.Pol_ID = Convert.ToInt32(context.Request.Form["PoliticalFace"]);
            // Contact slots use fixed type ids: 1 for the mobile number, 2 for the telephone, and
            // 0 with an empty third number.
            UserBasicInfo.Con1_ID = 1;
            UserBasicInfo.Ub_ContactNumber1 = context.Request.Form["Mobilehones"].ToString();
            UserBasicInfo.Con2_ID1 = 2;
            UserBasicInfo.Ub_ContactNumber2 = context.Request.Form["Telephone"].ToString();
            UserBasicInfo.Con2_ID2 = 0;
            UserBasicInfo.Ub_ContactNumber3 = string.Empty;
            UserBasicInfo.Ub_Postcode = context.Request.Form["PostCode"];
            UserBasicInfo.Ub_Address = context.Request.Form["AddressInfo"];
            // Ub_ID 0 means no stored record, so one is added for this user id; otherwise the
            // loaded record is updated. A false result from either call falls through to False.
            if (UserBasicInfo.Ub_ID == 0)
            {
                UserBasicInfo.User_ID = int.Parse(UserID);
                if (bllUserBasicInfo.Add_UserBasicInfo(UserBasicInfo))
                {
                    return "True";    
                
                }
            }
            else
            {
                if (bllUserBasicInfo.UpDate_UserBasicInfo(UserBasicInfo))
                {
                    return "True";
                }
            }
            return "False";
        }
        /// <summary>
        /// Loads all of the current user's resumes and compares each res_ID as a string; for
        /// refresh-all this query runs once per id.
        /// </summary>
        private static bool IsOwnResume(zp_ResumeBiz dal, string resumeId)
        {
            if (string.IsNullOrEmpty(resumeId))
                return false;
            DataSet ds = dal.GetResumeByUser(SoftClass.Instance.GetByKey("UserID"));
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (row["res_ID"].ToString() == resumeId)
                    return true;
            }
            return false;
        }
        private string GetCityId(string AreaS, string AreaC, string AreaX)
        {
            zp_UserBasicInfoBiz bllUserBasicInfo = new zp_UserBasicInfoBiz();
            // The most specific non-empty value wins: AreaX first, then AreaC, then AreaS, so with
            // only AreaS set, AreaS is looked up. The code comes from the first row, so an empty
            // result throws; all three empty returns 0.
            if (!string.IsNullOrEmpty(AreaX))
            {
                DataTable dt = bllUserBasicInfo.GetParentCity(AreaX);
                return dt.Rows[0]["city_Code"].ToString();
            }
            else if (!string.IsNullOrEmpty(AreaC))
            {
                DataTable dt = bllUserBasicInfo.GetParentCity(AreaC);
                return dt.Rows[0]["city_Code"].ToString();
            }
            else if (!string.IsNullOrEmpty(AreaS))
            {
                DataTable dt = bllUserBasicInfo.GetParentCity(AreaS);
                return dt.Rows[0]["city_Code"].ToString();
            }
            return "0";
        }
        /// <summary>
        /// False makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
