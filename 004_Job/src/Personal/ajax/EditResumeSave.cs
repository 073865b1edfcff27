/*
 * Saves one section of a resume per form post and answers with a plain-text body: an HTML fragment
 * that redraws the saved section, a short status word, or an error text that begins with
 * falsemsg:. ProcessRequest hands the request to Html. Html reads the operation field and applies
 * a ResumeId check through ValidatorPage.ValidateID. It then routes either by exact name or by the
 * prefixes language-, education- and work-, whose numeric suffix names the row to edit or delete.
 * Each save method copies form fields into a model, persists it through a business class, then
 * looks up display names or rereads stored rows to build the fragment. The fragment's edit link
 * carries a url-Key holding the operation the next save should send. No state is kept between
 * requests; the user ID is fetched from SoftClass inside each method that needs it.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using zp_Biz;
using zp_Dao;
using zp_Model;
using Job.Common;
using System.Text;

namespace Job.Personal.ajax
{
    /// <summary>
    /// An IHttpHandler with no fields, so every value comes from the posted form or from SoftClass
    /// and each request is handled on its own.
    /// </summary>
    public class EditResumeSave : IHttpHandler
    {

        /// <summary>
        /// Sets a plain-text content type and writes whatever Html returns, so HTML fragments,
        /// status words and falsemsg: errors all go out as the raw response body with no wrapping.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Write(Html(context));
        }

        /// <summary>
        /// Routes one request and returns its text. The checks run in order: a missing operation
        /// ends with the error text. Next, a posted ResumeId is passed with the UserID value to
        /// ValidatorPage.ValidateID, and a true result also ends with the error. Only then does
        /// dispatch happen, and an operation that matches nothing returns an empty string.
        /// </summary>
        public string Html(HttpContext context)
        {
            var key = context.Request.Form["operation"];
            if (string.IsNullOrEmpty(key))
            {
                return "falsemsg:系统错误，请刷新再试";
            }
            var resumeId = context.Request.Form["ResumeId"];
            // An empty or missing ResumeId skips this check entirely; that is the path
            // SaveResumeName takes to create a resume and the one where CheckResume returns true
            // at once.
            if (!string.IsNullOrEmpty(resumeId) && ValidatorPage.ValidateID(SoftClass.Instance.GetByKey("UserID"), resumeId))
            {
                return "falsemsg:系统错误，请刷新再试";
            }
            // Fixed operation names go straight to the section and add methods; anything else
            // reaches the default branch and then the prefix checks below.
            switch (key)
            {
                case "resumeName":
                    return SaveResumeName(context);
                case "baseInfo":
                    return SaveBaseInfo(context);
                case "jobstatus":
                    return SaveJobStatus(context);
                case "anchorself":
                    return SaveAnchorSelf(context);
                case "jobskill":
                    return SaveJobSkill(context);
                case "languageAdd":
                    return LanguageAdd(context);
                case "addeducationsave":
                    return EducationAdd(context);
                case "addworksave": //保存新增工作经验
                    return WorkAdd(context);
                case "CheckResume":
                    return CheckResume(context);
                default:
                    // The language- test sits inside default, so it runs before the education- and
                    // work- tests; operation language-7 goes to Savelanguage, which cuts the id 7
                    // from index 9.
                    if (key.Contains("language-"))
                    {
                        return Savelanguage(context);
                    }
                    break;
            }


            // Matching uses Contains, but SaveEducation and SaveWork cut the id at fixed offsets
            // of 10 and 5, so the prefix has to start the operation: education-12 yields 12 and
            // work-5 yields 5.
            if (key.Contains("education-"))
            {
                return SaveEducation(context);
            }
            else if (key.Contains("work-"))
            {
                return SaveWork(context);
            }
            // Operations that match neither an exact name nor a prefix end here with an empty body
            // rather than an error text.
            return "";
        }

        /// <summary>
        /// 保存简历名称
        /// </summary>
        private string SaveResumeName(HttpContext context)
        {
            // Creates the resume when no ResumeId is posted and renames it otherwise. Either way,
            // the reply redraws the title block with an edit link keyed resumeName and the name
            // HTML-encoded.
            var resumeName = context.Request.Form["txtResumeName"];
            var ResumeId = context.Request.Form["ResumeId"];
            var reBiz = new zp_ResumeBiz();
            if (string.IsNullOrEmpty(ResumeId))
            {
                var resume = new zp_Resume();
                resume.Res_Name = resumeName;
                resume.User_ID = Convert.ToInt32(SoftClass.Instance.GetByKey("UserID"));
                // A new resume starts with Res_State 0 and belongs to the UserID value from
                // SoftClass, converted to int.
                resume.Res_State = 0;
                // Add_ResumeName1 returns the new id, which is compared with the text 0. Only a
                // different value adds the hidden input addresid carrying the id into the page; a
                // 0 result falls through to the plain reply without that input.
                var ResumeIdNew = reBiz.Add_ResumeName1(resume);
                if (!ResumeIdNew.Equals("0"))
                {
                    return "<div class='delete_special'><a href='javascript:void(0)' class='itemedit btn2' url-key='resumeName'><span>编辑</span></a><input id='addresid' type='hidden' value='" + ResumeIdNew + "'/></div><h3>" + HttpUtility.HtmlEncode(resumeName) + "</h3>";
                }
            }
            else
            {
                // The rename result is not checked, so the reply is the same whether or not a row
                // changed.
                reBiz.update_ResumeName(ResumeId, resumeName);
            }
            return "<div class='delete_special'><a href='javascript:void(0)' class='itemedit btn2' url-key='resumeName'><span>编辑</span></a></div><h3>" + HttpUtility.HtmlEncode(resumeName) + "</h3>";
        }

        /// <summary>
        /// 保存基本信息
        /// </summary>
        private string SaveBaseInfo(HttpContext context)
        {
            // Loads the user's basic-info record, overwrites it from the form, then either inserts
            // or updates it and returns a read-only profile block.
            var ResumeId = context.Request.Form["ResumeId"];
            var UserID = SoftClass.Instance.GetByKey("UserID");
            var biz = new zp_UserBasicInfoBiz();
            // The result is used without a null check, and its Ub_ID decides below whether the
            // record is inserted or updated.
            var userInfo = biz.Select_UserBasicInfo(UserID);
            // Fields read with .ToString() must be present in the post, because a missing one is
            // null and throws. Those passed to int.Parse must also be numeric; for example,
            // UserSex 1 gives Ub_Sex 1.
            userInfo.Ub_Name = context.Request.Form["UserName"].ToString();
            userInfo.Ub_Sex = int.Parse(context.Request.Form["UserSex"].ToString());
            userInfo.Ub_MarryState = int.Parse(context.Request.Form["Marriage"].ToString());
            // Convert.ToDateTime turns a missing UserBirthday into DateTime.MinValue, which prints
            // as 0001-01-01 in the reply, while a malformed date throws.
            userInfo.Ub_Birthday = Convert.ToDateTime(context.Request.Form["UserBirthday"]);
            userInfo.Ub_Hight = context.Request.Form["UserHight"].ToString();
            userInfo.Ub_Contry = context.Request.Form["Countrylevel"].ToString();
            userInfo.Mz_ID = int.Parse(context.Request.Form["selEthnic"].ToString());
            var currentAreaS = context.Request.Form["currentAreaS"];
            var currentAreaC = context.Request.Form["currentAreaC"];
            var currentAreaX = context.Request.Form["currentAreaX"];
            // GetCityId keeps the most specific non-empty level of the three selects and returns
            // its city_Code text, or 0 when all three are empty; ConvertHelper then turns that
            // text into the int stored on the record.
            var city_codeJZ = GetCityId(currentAreaS, currentAreaC, currentAreaX);
            userInfo.City_CodeJZ = ConvertHelper.ToInt32((object)city_codeJZ);
            var accountAreaS = context.Request.Form["accountAreaS"];
            var accountAreaC = context.Request.Form["accountAreaC"];
            var accountAreaX = context.Request.Form["accountAreaX"];
            var city_codeHK = GetCityId(accountAreaS, accountAreaC, accountAreaX);
            userInfo.City_CodeHK = ConvertHelper.ToInt32((object)city_codeHK);
            // Convert.ToInt32 maps a missing field to 0 but throws on an empty or non-numeric
            // value, unlike the int.Parse fields above, which also throw when the field is
            // missing.
            userInfo.Cer_ID = Convert.ToInt32(context.Request.Form["IdcardType"]);
            userInfo.Ub_Certificate = context.Request.Form["IdcardCode"].ToString();
            userInfo.Qua_ID = Convert.ToInt32(context.Request.Form["Education"]);
            userInfo.Ub_GraduationTime = context.Request.Form["GraduationTime"];
            userInfo.Pol_ID = Convert.ToInt32(context.Request.Form["PoliticalFace"]);
            // The contact slots are fixed. The first is typed 1 and holds the mobile field, the
            // second is typed 2 and holds the telephone field, and the third is typed 0 and
            // cleared on the model.
            userInfo.Con1_ID = 1;
            userInfo.Ub_ContactNumber1 = context.Request.Form["Mobilehones"].ToString();
            userInfo.Con2_ID1 = 2;
            userInfo.Ub_ContactNumber2 = context.Request.Form["Telephone"].ToString();
            userInfo.Con2_ID2 = 0;
            userInfo.Ub_ContactNumber3 = string.Empty;
            userInfo.Ub_Postcode = context.Request.Form["PostCode"];
            userInfo.Ub_Address = context.Request.Form["AddressInfo"];

            // Ub_ID 0 means no record was loaded, so a new one is added with User_ID parsed from
            // the UserID value; otherwise the update also receives the posted ResumeId.
            if (userInfo.Ub_ID == 0)
            {
                userInfo.User_ID = int.Parse(UserID);
                biz.Add_UserBasicInfo(userInfo);
            }
            else
            {
                biz.UpDate_UserBasicInfo(userInfo, ResumeId);
            }

            // Maps the marriage code to its label: 0 confidential, 1 married, 2 unmarried, 3
            // divorced; any other code leaves the label empty.
            string _ub_MarryState = string.Empty;
            if (userInfo.Ub_MarryState == 0)
            {
                _ub_MarryState = "保密";
            }
            if (userInfo.Ub_MarryState == 1)
            {
                _ub_MarryState = "已婚";
            }
            if (userInfo.Ub_MarryState == 2)
            {
                _ub_MarryState = "未婚";
            }
            if (userInfo.Ub_MarryState == 3)
            {
                _ub_MarryState = "离异";
            }

            // This shared instance is used only to turn Qua_ID into the education-level name in
            // the reply.
            var dal = zp_BasicTableBiz.Instance;

            // City names are looked up only for nonzero codes, so a location the user left blank
            // shows as an empty label and no lookup is made with 0.
            string CityNameHK = string.Empty;
            if (userInfo.City_CodeHK != 0)
            {
                CityNameHK = biz.GetCityName(userInfo.City_CodeHK.ToString());
            }
            string CityNameJZ = string.Empty;
            if (userInfo.City_CodeJZ != 0)
            {
                CityNameJZ = biz.GetCityName(userInfo.City_CodeJZ.ToString());
            }
            // The block is rebuilt from the model just saved, not reread from storage. Sex 0 shows
            // as male and any other value as female, and the photo path comes from GetPhoto.
            string tmp = "<div class='delete_special'><a href='javascript:void(0)' class='itemedit btn2' url-Key='baseInfo'><span>编辑</span></a></div>\r\n                <div class='pic'>\r\n                    <img src='" + GetPhoto(UserID) + "' alt='' style='width:100px;height:120px;' /></div>\r\n                <ul>\r\n                  <li class='name'><span>姓名：</span>\r\n                    <label>" + HttpUtility.HtmlEncode(userInfo.Ub_Name) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li><span>性别：</span>\r\n                    <label>" + (userInfo.Ub_Sex == 0 ? "男" : "女") + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li><span>出生日期：</span>\r\n                    <label> " + userInfo.Ub_Birthday.ToString("yyyy-MM-dd") + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li><span>身高：</span>\r\n                    <label>" + HttpUtility.HtmlEncode(userInfo.Ub_Hight) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li><span>国籍：</span>\r\n                    <label>" + HttpUtility.HtmlEncode(userInfo.Ub_Contry) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li><span>民族：</span>\r\n                    <label>" + biz.GetMinZuByID(userInfo.Mz_ID) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='both'><span>婚姻状况：</span>\r\n                    <label>" + _ub_MarryState + "</select></label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='special'><span>证件类型：</span>\r\n                    <label>" + biz.GetCardTypeById(userInfo.Cer_ID) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='special'><span>证件号码：</span>\r\n                    <label>" + HttpUtility.HtmlEncode(userInfo.Ub_Certificate) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='both'><span>户籍所在地：</span>\r\n                    <label>" + CityNameHK + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='both'><span>当前所在地：</span>\r\n                    <label>" + CityNameJZ + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='special'><span>政治面貌：</span>\r\n                    <label>" + biz.GetPoliticalByID(userInfo.Pol_ID) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='special'><span>毕业时间：</span>\r\n                    <label>" + ConvertHelper.ToDateTime((object)userInfo.Ub_GraduationTime).ToString("yyyy-MM-dd") + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='special'><span>教育程度：</span>\r\n                    <label>" + dal.GetQuaName(userInfo.Qua_ID) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='special'><span>手机：</span>\r\n                    <label>" + HttpUtility.HtmlEncode(userInfo.Ub_ContactNumber1) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='special'><span>固定电话：</span>\r\n                    <label>" + HttpUtility.HtmlEncode(userInfo.Ub_ContactNumber2) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='special'><span>地址：</span>\r\n                    <label>" + HttpUtility.HtmlEncode(userInfo.Ub_Address) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='special'><span>邮编：</span>\r\n                    <label>" + HttpUtility.HtmlEncode(userInfo.Ub_Postcode) + "</label>\r\n                    <div class='clear'></div>\r\n                  </li>\r\n                  <li class='clear'></li>\r\n                </ul>";
            return tmp;
        }



        /// <summary>
        /// 保存求职意向信息
        /// </summary>
        private string SaveJobStatus(HttpContext context)
        {
            // Saves the job-intention section, storing the wish fields twice. Jw_Trade, Jw_JobSort
            // and Jw_CityName on the resume receive the text that GetWishTrade, GetWishJobSort and
            // GetWishAddress return for the posted values. The raw posted values are kept in a
            // zp_ResumeId record saved through ResumeIdSave.
            var reBiz = new zp_ResumeBiz();
            var ResumeId = context.Request.Form["ResumeId"];
            var UserID = SoftClass.Instance.GetByKey("UserID");
            var resume = new zp_Model.zp_Resume();
            resume.Res_ID = Convert.ToInt32(ResumeId);
            resume.User_ID = Convert.ToInt32(UserID);
            resume.Trade_ID = Convert.ToInt32(context.Request.Form["CurrentTrade"]);
            resume.Sort_ID = Convert.ToInt32(context.Request.Form["CurrentJob"]);
            resume.Jl_ID = Convert.ToInt32(context.Request.Form["currentJobLevel"]);
            resume.WorkTime_ID = Convert.ToInt32(context.Request.Form["currentWorkTime"]);
            resume.Jw_ForeignWork = Convert.ToInt32(context.Request.Form["foreignWork"]);
            // currentMoney must be present because of .ToString(). An empty value becomes 0;
            // otherwise Convert.ToSingle parses it, so 8000 becomes 8000f. wishjobMoney below has
            // no .ToString(), so a missing value there also becomes 0.
            resume.Jw_CurrentMoney = string.IsNullOrEmpty(context.Request.Form["currentMoney"].ToString()) ? 0 : Convert.ToSingle(context.Request.Form["currentMoney"].ToString());
            resume.Jw_Trade = reBiz.GetWishTrade(context.Request.Form["WishTrade"]);
            resume.Jw_JobSort = reBiz.GetWishJobSort(context.Request.Form["WishJobSort"]);
            resume.Jn_ID = Convert.ToInt32(context.Request.Form["wishJobNature"]);
            resume.Jw_CityName = reBiz.GetWishAddress(context.Request.Form["WishAddress"]);
            resume.Jw_WillMoney = string.IsNullOrEmpty(context.Request.Form["wishjobMoney"]) ? 0 : Convert.ToSingle(context.Request.Form["wishjobMoney"]);
            resume.Jw_DaoGang = Convert.ToInt32(context.Request.Form["wishWorkTime"]);
            // The remark is reset to an empty string on every save of this section.
            resume.Jw_Remark = "";
            var ResumeId1 = new zp_Model.Personal.zp_ResumeId();
            ResumeId1.rid = ResumeId;
            ResumeId1.WishAddressId = context.Request.Form["WishAddress"];
            ResumeId1.WishTradeId = context.Request.Form["WishTrade"];
            ResumeId1.WishJobSortId = context.Request.Form["WishJobSort"];

            // update_ResumeWish2 runs before ResumeIdSave; neither result is checked, and the
            // reply is built after both calls regardless.
            reBiz.update_ResumeWish2(resume);
            reBiz.ResumeIdSave(ResumeId1);
            var dal = BasicTableBiz.Instance;
            // Each lookup reads Rows[0] of the named table, so the posted level, work-time,
            // job-nature and start-time ids must each match a row. Otherwise indexing throws after
            // both saves above have already run.
            var jobLevelName = dal.GetJobLevelByJLID("jl_ID", context.Request.Form["currentJobLevel"]).Tables["zp_JobLevel"].Rows[0]["jl_Name"].ToString();
            var workTimeName = dal.GeWorkTimeByID("wt_ID", resume.WorkTime_ID.ToString()).Tables["zp_WorkTime"].Rows[0]["wt_Name"].ToString();
            // Jw_ForeignWork 0 shows as no and any other value shows as yes.
            var isForeignWork = resume.Jw_ForeignWork == 0 ? "没有" : "有";
            var jobNature = dal.GetJobNatureByID("jn_ID", context.Request.Form["wishJobNature"]).Tables["zp_JobNature"].Rows[0]["jn_Name"].ToString();
            var daoGang = dal.GetDaoGangByID("dg_ID", context.Request.Form["wishWorkTime"]).Tables["zp_DaoGang"].Rows[0]["dg_DaoGang"].ToString();
            // The current trade and job are shown by passing the current ids through the same
            // GetWishTrade and GetWishJobSort converters used for the wish lists. Both salaries
            // print with the float's default formatting.
            string tmp = "<div class='delete_special'><a href='javascript:void(0)'  class='itemedit btn2' url-Key='jobstatus'><span>编辑</span></a></div>\r\n                <ul>\r\n                    <li class='both'><span>现从事行业：</span>\r\n                    <label>" + reBiz.GetWishTrade(context.Request.Form["CurrentTrade"]) + "</label>\r\n                    <div class='clear'></div></li>\r\n                    <li class='both'><span>现从事职业：</span>\r\n                    <label>" + reBiz.GetWishJobSort(context.Request.Form["CurrentJob"]) + "</label>\r\n                    <div class='clear'></div></li>\r\n                    <li class='both'><span>现职位级别：</span>\r\n                    <label>" + jobLevelName + "</label>\r\n                    <div class='clear'></div></li>\r\n                    <li class='special'><span>工作年限：</span>\r\n                    <label>" + workTimeName + "</label>\r\n                    <div class='clear'></div></li>\r\n                    <li class='special'><span>目前薪水：</span>\r\n                    <label>" + resume.Jw_CurrentMoney + "</label>\r\n                    <div class='clear'></div></li>\r\n                    <li class='special'><span>海外工作经历：</span>\r\n                    <label>" + isForeignWork + "</label>\r\n                    <div class='clear'></div></li>\r\n                    <li class='both'><span>期望从事行业：</span>\r\n                    <label>" + reBiz.GetWishTrade(ResumeId1.WishTradeId) + "</label>\r\n                    <div class='clear'></div></li>\r\n                    <li class='both'><span>期望从事职业：</span>\r\n                    <label>" + reBiz.GetWishJobSort(ResumeId1.WishJobSortId) + "</label>\r\n                    <div class='clear'></div></li>\r\n                    <li class='special'><span>期望工作性质：</span>\r\n                    <label>" + jobNature + "</label>\r\n                    <div class='clear'></div></li>\r\n                    <li class='special'><span>期望工作地区：</span>\r\n                    <label>" + reBiz.GetWishAddress(ResumeId1.WishAddressId) + "</label>\r\n                    <div class='clear'></div></li>                    \r\n                    <li class='special'><span>期望薪水：</span>\r\n                    <label>" + resume.Jw_WillMoney + "</label>\r\n                    <div class='clear'></div></li>\r\n                    <li class='special'><span>到岗时间：</span>\r\n                    <label>" + daoGang + "</label>\r\n                    <div class='clear'></div></li>                        \r\n                    <li class='clear'></li>\r\n                </ul>";


            return tmp;
        }

        /// <summary>
        /// 保存目标评价
        /// </summary>
        private string SaveAnchorSelf(HttpContext context)
        {

            // Only Res_ID and the two goal fields are set on a fresh model before
            // update_GoalScore. In the reply, the self-evaluation label shows Res_GoalScore and
            // the career-goal label shows Res_GoalName, both HTML-encoded.
            var resume = new zp_Resume();
            resume.Res_GoalName = context.Request.Form["GoalName"];
            resume.Res_GoalScore = context.Request.Form["goalScore"];
            // Convert.ToInt32 gives 0 for a missing ResumeId and throws for a non-numeric one.
            resume.Res_ID = Convert.ToInt32(context.Request.Form["ResumeId"]);
            var reBiz = new zp_ResumeBiz();
            reBiz.update_GoalScore(resume);
            string tmp = string.Empty;
            tmp = "<div class='delete_special'><a href='javascript:void(0)'  class='itemedit btn2' url-Key='anchorself'><span>编辑</span></a></div>\r\n                <ul>\r\n                <li><span>自我评价：</span>\r\n                    <label>" + HttpUtility.HtmlEncode(resume.Res_GoalScore) + "</label>\r\n                </li>\r\n                <li><span>职业目标：</span>\r\n                    <label>" + HttpUtility.HtmlEncode(resume.Res_GoalName) + "</label>\r\n                </li>\r\n                <li class='clear'></li>\r\n                </ul>";

            return tmp;

        }

        /// <summary>
        /// 保存技能特长
        /// </summary>
        private string SaveJobSkill(HttpContext context)
        {
            // Stores the skill text for the resume with update_ResumeSkill and echoes it back
            // HTML-encoded; the update's result is not checked.
            var ResumeId = context.Request.Form["ResumeId"];
            var jobSkill = context.Request.Form["ResSkill"];
            var reBiz = new zp_ResumeBiz();
            reBiz.update_ResumeSkill(ResumeId, jobSkill);

            string tmp = "<div class='delete_special'><a href='javascript:void(0)'  class='itemedit btn2' url-Key='jobskill' ><span>编辑</span></a></div>\r\n                <ul>\r\n                  <li><span>职业技能：</span>\r\n                    <label>" + HttpUtility.HtmlEncode(jobSkill) + "</label></li>\r\n                  <li class='clear'></li>\r\n                </ul>";
            return tmp;
        }

        /// <summary>
        /// 新增语言技能
        /// </summary>
        private string LanguageAdd(HttpContext context)
        {
            // Inserts a language row for the resume and returns its display block. The new id from
            // Insert_ResumeLanguage1 goes into the edit link as language-id, so the next save from
            // that block is routed to Savelanguage with that id.
            var UserID = SoftClass.Instance.GetByKey("UserID");
            var ResumeId = context.Request.Form["ResumeId"];
            var languageOption = context.Request.Form["languageName"];
            var qualiOption = context.Request.Form["languageQuali"];
            var model = new zp_ResumeLanguage();
            model.User_ID = Convert.ToInt32(UserID);
            model.Res_ID = Convert.ToInt32(ResumeId);
            model.Lan_ID = Convert.ToInt32(languageOption);
            model.Qua_ID = Convert.ToInt32(qualiOption);
            var resumeLanBiz = new zp_ResumeLanguageBiz();
            var newResId = resumeLanBiz.Insert_ResumeLanguage1(model);
            var bizBiz = BasicTableBiz.Instance;
            // Names are found by scanning the full language and qualification tables with GetName
            // rather than by rereading the inserted row; an id missing from its table yields an
            // empty name.
            var lanDataTable = bizBiz.GetLanguage().Tables["zp_Language"];
            var lanQualiDataTable = bizBiz.GetLanguageQualification().Tables["zp_LanguageQualification"];
            var languageName = GetName(lanDataTable, "lan_ID", "lan_Name", languageOption);
            var langQualiName = GetName(lanQualiDataTable, "lq_ID", "lq_Name", qualiOption);
            string tmp = "<div class='delete_special'><a href='javascript:void(0)' class='btn2 itemedit' url-Key='language-" + newResId + "'><span>编辑</span></a></div>\r\n                  <ul>\r\n                    <li class='both'><span>语种名称：</span>" + languageName + "<div class='clear'></div></li>\r\n                    <li class='both'><span>掌握程度：</span>" + langQualiName + "<div class='clear'></div></li>\r\n                  </ul>";
            return tmp;
        }

        /// <summary>
        /// 保存编辑语言技能
        /// </summary>
        private string Savelanguage(HttpContext context)
        {
            // Edits or deletes the language row named by the operation suffix; for language-7,
            // Substring(9) yields 7, and a non-numeric suffix makes Convert.ToInt32 throw.
            var key = context.Request.Form["operation"].ToString();
            var ResumeId = context.Request.Form["ResumeId"];
            var keyNum = key.Substring(9);
            var model = new zp_ResumeLanguage();
            model.Res_ID = Convert.ToInt32(ResumeId);
            model.Rl_ID = Convert.ToInt32(keyNum);
            var resumeLanBiz = new zp_ResumeLanguageBiz();
            // The stored row must belong to the posted resume. If GetResLanByRLID returns null,
            // the null-conditional yields a null int that never equals Res_ID, so a missing row is
            // rejected as well.
            if (resumeLanBiz.GetResLanByRLID(keyNum)?.Res_ID != model.Res_ID)
            {
                return "falsemsg:系统错误，请刷新再试";
            }
            // No action field means update; any non-empty action means delete.
            if (string.IsNullOrEmpty(context.Request.Form["action"]))
            {
                var UserID = SoftClass.Instance.GetByKey("UserID");
                var languageOption = context.Request.Form["languageName"];
                var qualiOption = context.Request.Form["languageQuali"];
                model.Lan_ID = Convert.ToInt32(languageOption);
                model.Qua_ID = Convert.ToInt32(qualiOption);
                model.User_ID = Convert.ToInt32(UserID);
                resumeLanBiz.Update_ResumeLanguage(model);
                // After the update, all language rows of the resume are reread and the one whose
                // rl_ID text equals the suffix is taken, because that row carries the joined
                // lan_Name and lq_Name that the model lacks.
                var dataTable = resumeLanBiz.GetResLanByResID(ResumeId).Tables["zp_ResumeLanguage"];
                DataRow dr = null;
                foreach (DataRow row in dataTable.Rows)
                {
                    if (!string.Equals(keyNum, row["rl_ID"].ToString()))
                    {
                        continue;
                    }
                    dr = row;
                    break;
                }
                // The edit link keeps the same operation key, so the redrawn block can be edited
                // again through this method.
                string tmp = "<div class='delete_special'><a href='javascript:void(0)' class='btn2 itemedit' url-Key='" + key + "'><span>编辑</span></a></div>\r\n                  <ul>\r\n                    <li class='both'><span>语种名称：</span>" + dr["lan_Name"] + "<div class='clear'></div></li>\r\n                    <li class='both'><span>掌握程度：</span>" + dr["lq_Name"] + "<div class='clear'></div></li>\r\n                  </ul>";
                return tmp;
            }

            // Delete returns the text True on success and a different fixed text otherwise, so the
            // caller has to compare the reply exactly.
            if (resumeLanBiz.Delete_ResumeLanguage(model))
            {
                return "True";
            }
            return "Flase";
        }

        /// <summary>
        /// 新增教育背景
        /// </summary>
        private string EducationAdd(HttpContext context)
        {
            // Inserts an education entry, then rereads it from storage to build the display block.
            var UserID = SoftClass.Instance.GetByKey("UserID");
            var ResumeId = context.Request.Form["ResumeId"];
            var eduModel = new zp_Education();
            eduModel.Res_ID = Convert.ToInt32(ResumeId);
            eduModel.User_ID = Convert.ToInt32(UserID);
            eduModel.Edu_BeginTime = context.Request.Form["eduBeginTime"];
            eduModel.Edu_EndTime = context.Request.Form["eduEndTime"];
            eduModel.Edu_School = context.Request.Form["eduSchoolName"];
            eduModel.Edu_SchoolAddress = context.Request.Form["eduSchoolAddress"];
            eduModel.Pro_ID = Convert.ToInt32(context.Request.Form["eduProfessionalType"]);
            eduModel.Edu_ProName = context.Request.Form["eduProfessionalName"];
            eduModel.Qua_ID = Convert.ToInt32(context.Request.Form["eduQua"]);
            // The description is HTML-encoded and each newline becomes <br /> before saving, so
            // the stored remark already holds markup and is written into the reply as is; for
            // example, x<y\nz is stored as x&lt;y<br />z.
            eduModel.Edu_ProRemark = HttpUtility.HtmlEncode(context.Request.Form["eduProDes"]).Replace("\n", "<br />");
            var eduBiz = new zp_EducationBiz();
            // The new id is matched as text against edu_ID in the reread rows, which supply the
            // joined pro_Name and qua_Name; the link key education-id then routes later edits to
            // SaveEducation.
            var EduId = eduBiz.Insert_Education1(eduModel);
            var dataTable = eduBiz.GetEducationByResID(ResumeId).Tables["zp_Education"];
            DataRow dr = null;
            foreach (DataRow row in dataTable.Rows)
            {
                if (!string.Equals(EduId, row["edu_ID"].ToString()))
                {
                    continue;
                }
                dr = row;
                break;
            }
            string tmp = "<div class='delete_special'><a href='javascript:void(0)' class='btn2 itemedit' url-Key='education-" + dr["edu_ID"] + "'><span>编辑</span></a></div>\r\n                <ul>\r\n                    <li class='both'><span>开始时间：</span>" + dr["edu_BeginTime"] + "<div class='clear'></div></li>\r\n                    <li class='both'><span>截止时间：</span>" + dr["edu_EndTime"] + "<div class='clear'></div></li>\r\n                    <li class='both'><span>学校名称：</span>" + HttpUtility.HtmlEncode(dr["edu_School"].ToString()) + "<div class='clear'></div></li>\r\n                    <li class='both'><span>学校所在地：</span>" + HttpUtility.HtmlEncode(dr["edu_SchoolAddress"].ToString()) + "<div class='clear'></div></li>\r\n                    <li class='both'><span>专业类别：</span>" + dr["pro_Name"] + "<div class='clear'></div></li>\r\n                    <li class='both'><span>专业名称：</span>" + HttpUtility.HtmlEncode(dr["edu_ProName"].ToString()) + "<div class='clear'></div></li>\r\n                    <li class='both'><span>学历：</span>" + dr["qua_Name"] + "<div class='clear'></div></li>\r\n                    <li class='both'><span>专业描述：</span>" + dr["edu_ProRemark"] + "<div class='clear'></div></li>\r\n                </ul>";
            return tmp;
        }

        /// <summary>
        /// 编辑教育背景
        /// </summary>
        private string SaveEducation(HttpContext context)
        {
            // Edits or deletes the education row named by the operation suffix: education-12 gives
            // Substring(10) = 12. The stored row must belong to the posted resume, and a null
            // lookup fails that check too.
            var eduBiz = new zp_EducationBiz();
            var key = context.Request.Form["action"];
            var ResumeId = context.Request.Form["ResumeId"];
            var keyArray = context.Request.Form["operation"];
            var keyNum = keyArray.Substring(10);
            var eduModel = new zp_Education();
            eduModel.Res_ID = Convert.ToInt32(ResumeId);
            eduModel.Edu_ID = Convert.ToInt32(keyNum);
            if (eduBiz.GetEducationByEduID(keyNum)?.Res_ID != eduModel.Res_ID)
            {
                return "falsemsg:系统错误，请刷新再试";
            }
            // No action field means update with the posted fields, encoded the same way as in
            // EducationAdd; otherwise the row is deleted and True or the other fixed text is
            // returned.
            if (string.IsNullOrEmpty(key))
            {
                var UserID = SoftClass.Instance.GetByKey("UserID");
                eduModel.User_ID = Convert.ToInt32(UserID);
                eduModel.Edu_BeginTime = context.Request.Form["eduBeginTime"];
                eduModel.Edu_EndTime = context.Request.Form["eduEndTime"];
                eduModel.Edu_School = context.Request.Form["eduSchoolName"];
                eduModel.Edu_SchoolAddress = context.Request.Form["eduSchoolAddress"];
                eduModel.Pro_ID = Convert.ToInt32(context.Request.Form["eduProfessionalType"]);
                eduModel.Edu_ProName = context.Request.Form["eduProfessionalName"];
                eduModel.Qua_ID = Convert.ToInt32(context.Request.Form["eduQua"]);
                eduModel.Edu_ProRemark = HttpUtility.HtmlEncode(context.Request.Form["eduProDes"]).Replace("\n", "<br />");
                eduBiz.Update_Education(eduModel);
                // Rereading all rows of the resume supplies the joined names for the updated
                // entry, found by comparing edu_ID text with the suffix.
                var dataTable = eduBiz.GetEducationByResID(ResumeId).Tables["zp_Education"];
                DataRow dr = null;
                foreach (DataRow row in dataTable.Rows)
                {
                    if (!string.Equals(keyNum, row["edu_ID"].ToString()))
                    {
                        continue;
                    }
                    dr = row;
                    break;
                }
                string tmp = "<div class='delete_special'><a href='javascript:void(0)' class='btn2 itemedit' url-Key='education-" + dr["edu_ID"] + "'><span>编辑</span></a></div>\r\n                <ul>\r\n                    <li class='both'><span>开始时间：</span>" + dr["edu_BeginTime"] + "<div class='clear'></div></li>\r\n                    <li class='both'><span>截止时间：</span>" + dr["edu_EndTime"] + "<div class='clear'></div></li>\r\n                    <li class='both'><span>学校名称：</span>" + HttpUtility.HtmlEncode(dr["edu_School"].ToString()) + "<div class='clear'></div></li>\r\n                    <li class='both'><span>学校所在地：</span>" + HttpUtility.HtmlEncode(dr["edu_SchoolAddress"].ToString()) + "<div class='clear'></div></li>\r\n                    <li class='both'><span>专业类别：</span>" + dr["pro_Name"] + "<div class='clear'></div></li>\r\n                    <li class='both'><span>专业名称：</span>" + HttpUtility.HtmlEncode(dr["edu_ProName"].ToString()) + "<div class='clear'></div></li>\r\n                    <li class='both'><span>学历：</span>" + dr["qua_Name"] + "<div class='clear'></div></li>\r\n                    <li class='both'><span>专业描述：</span>" + dr["edu_ProRemark"] + "<div class='clear'></div></li>\r\n                </ul>";
                return tmp;
            }

            if (eduBiz.Delete_Education(eduModel))
            {
                return "True";
            }
            return "Flase";
        }

        /// <summary>
        /// 新增工作经验
        /// </summary>
        private string WorkAdd(HttpContext context)
        {
            // Inserts a work-experience entry; EduId here holds the new experience id. The
            // description and leaving reason are encoded, with newlines turned into <br />, before
            // saving. The reply therefore writes them raw from the reread row, while the other
            // free-text fields are encoded on output.
            var UserID = SoftClass.Instance.GetByKey("UserID");
            var ResumeId = context.Request.Form["ResumeId"];
            var workModel = new zp_ResumeJobExperience();
            workModel.Res_ID = Convert.ToInt32(ResumeId);
            workModel.User_ID = Convert.ToInt32(UserID);
            workModel.Exp_BeginTime = context.Request.Form["workBeginTime"];
            workModel.Exp_EndTime = context.Request.Form["workEndTime"];
            workModel.Exp_CompanyName = context.Request.Form["workCompany"];
            // The fields wordIndustry, workTrade and workScale feed Trade_ID, Pro_ID and Size_ID,
            // which come back as trade_Name, pro_Name and size_Name in the reread row.
            workModel.Trade_ID = Convert.ToInt32(context.Request.Form["wordIndustry"]);
            workModel.Pro_ID = Convert.ToInt32(context.Request.Form["workTrade"]);
            workModel.Size_ID = Convert.ToInt32(context.Request.Form["workScale"]);
            workModel.Exp_CompanyAddress = context.Request.Form["workAddress"];
            workModel.Exp_Part = context.Request.Form["workDept"];
            workModel.Exp_Job = context.Request.Form["workPostName"];
            workModel.Exp_Des = HttpUtility.HtmlEncode(context.Request.Form["workDescription"]).Replace("\n", "<br />");
            workModel.Exp_Reason = HttpUtility.HtmlEncode(context.Request.Form["wrokDeparture"]).Replace("\n", "<br />");
            var expBIz = new zp_ResumeJobExperienceBiz();
            var EduId = expBIz.Insert_JobExperience1(workModel);
            // The reread row for the new id supplies the joined names, and its link key work-id
            // sends later edits to SaveWork.
            var dataTable = expBIz.GetResJobExpByResID(ResumeId).Tables["zp_ResumeJobExperience"];
            DataRow dr = null;
            foreach (DataRow row in dataTable.Rows)
            {
                if (!string.Equals(EduId, row["exp_ID"].ToString()))
                {
                    continue;
                }
                dr = row;
                break;
            }
            string tmp = "<div class='delete_special'><a href='javascript:void(0)' class='btn2 itemedit' url-Key='work-" + EduId + "'><span>编辑</span></a></div>\r\n                    <ul>\r\n                        <li class='both'><span>开始日期：</span>" + dr["exp_BeginTime"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>截止日期：</span>" + dr["exp_EndTime"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>公司名称：</span>" + HttpUtility.HtmlEncode(dr["exp_CompanyName"].ToString()) + "<div class='clear'></div></li>\r\n                        <li class='both'><span>所属行业：</span>" + dr["trade_Name"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>公司性质：</span>" + dr["pro_Name"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>公司规模：</span>" + dr["size_Name"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>工作地点：</span>" + HttpUtility.HtmlEncode(dr["exp_CompanyAddress"].ToString()) + "<div class='clear'></div></li>\r\n                        <li class='both'><span>所在部门：</span>" + HttpUtility.HtmlEncode(dr["exp_Part"].ToString()) + "<div class='clear'></div></li>\r\n                        <li class='both'><span>职位名称：</span>" + HttpUtility.HtmlEncode(dr["Exp_Job"].ToString()) + "<div class='clear'></div></li>\r\n                        <li class='both'><span>工作描述：</span>" + dr["Exp_Des"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>离职原因：</span>" + dr["Exp_Reason"] + "<div class='clear'></div></li>\r\n                    </ul>";
            return tmp;
        }

        /// <summary>
        /// 保存编辑工作经验
        /// </summary>
        private string SaveWork(HttpContext context)
        {
            // Edits or deletes the experience row named by the operation suffix: work-5 gives
            // Substring(5) = 5. The stored Res_ID is compared with the posted ResumeId before
            // anything changes.
            var expBIz = new zp_ResumeJobExperienceBiz();
            var workModel = new zp_ResumeJobExperience();
            var key = context.Request.Form["action"];
            var ResumeId = context.Request.Form["ResumeId"];
            var keyArray = context.Request.Form["operation"];
            var keyNum = keyArray.Substring(5);
            workModel.Res_ID = Convert.ToInt32(ResumeId);
            workModel.Exp_ID = Convert.ToInt32(keyNum);
            if (expBIz.GetResJobExpByExpID(keyNum)?.Res_ID != workModel.Res_ID)
            {
                return "falsemsg:系统错误，请刷新再试";
            }
            // An empty action updates and redraws the entry; a non-empty action deletes it and
            // returns True or the other fixed text.
            if (string.IsNullOrEmpty(key))
            {
                var UserID = SoftClass.Instance.GetByKey("UserID");
                workModel.User_ID = Convert.ToInt32(UserID);
                workModel.Exp_BeginTime = context.Request.Form["workBeginTime"];
                workModel.Exp_EndTime = context.Request.Form["workEndTime"];
                workModel.Exp_CompanyName = context.Request.Form["workCompany"];
                workModel.Trade_ID = Convert.ToInt32(context.Request.Form["wordIndustry"]);
                workModel.Pro_ID = Convert.ToInt32(context.Request.Form["workTrade"]);
                workModel.Size_ID = Convert.ToInt32(context.Request.Form["workScale"]);
                workModel.Exp_CompanyAddress = context.Request.Form["workAddress"];
                workModel.Exp_Part = context.Request.Form["workDept"];
                workModel.Exp_Job = context.Request.Form["workPostName"];
                workModel.Exp_Des = HttpUtility.HtmlEncode(context.Request.Form["workDescription"]).Replace("\n", "<br />");
                workModel.Exp_Reason = HttpUtility.HtmlEncode(context.Request.Form["wrokDeparture"]).Replace("\n", "<br />");
                expBIz.Update_JobExperience(workModel);
                // The edited row is found among all of the resume's rows by comparing exp_ID text
                // with the suffix, and the edit link reuses the original operation key.
                var dataTable = expBIz.GetResJobExpByResID(ResumeId).Tables["zp_ResumeJobExperience"];
                DataRow dr = null;
                foreach (DataRow row in dataTable.Rows)
                {
                    if (!string.Equals(keyNum, row["exp_ID"].ToString()))
                    {
                        continue;
                    }
                    dr = row;
                    break;
                }
                string tmp = "<div class='delete_special'><a href='javascript:void(0)' class='btn2 itemedit' url-Key='" + keyArray + "'><span>编辑</span></a></div>\r\n                    <ul>\r\n                        <li class='both'><span>开始日期：</span>" + dr["exp_BeginTime"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>截止日期：</span>" + dr["exp_EndTime"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>公司名称：</span>" + HttpUtility.HtmlEncode(dr["exp_CompanyName"].ToString()) + "<div class='clear'></div></li>\r\n                        <li class='both'><span>所属行业：</span>" + dr["trade_Name"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>公司性质：</span>" + dr["pro_Name"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>公司规模：</span>" + dr["size_Name"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>工作地点：</span>" + HttpUtility.HtmlEncode(dr["exp_CompanyAddress"].ToString()) + "<div class='clear'></div></li>\r\n                        <li class='both'><span>所在部门：</span>" + HttpUtility.HtmlEncode(dr["exp_Part"].ToString()) + "<div class='clear'></div></li>\r\n                        <li class='both'><span>职位名称：</span>" + HttpUtility.HtmlEncode(dr["Exp_Job"].ToString()) + "<div class='clear'></div></li>\r\n                        <li class='both'><span>工作描述：</span>" + dr["Exp_Des"] + "<div class='clear'></div></li>\r\n                        <li class='both'><span>离职原因：</span>" + dr["Exp_Reason"] + "<div class='clear'></div></li>\r\n                    </ul>";
                return tmp;
            }

            if (expBIz.Delete_JobExperience(workModel))
            {
                return "True";
            }
            return "Flase";
        }

        /// <summary>
        /// 从一个已经加载好的databale中查找特定行，返回数据
        /// </summary>
        /// <param name="dt">加载好的data table</param>
        /// <param name="id">查找的列名字</param>
        /// <param name="name">要返回的数据的列名字</param>
        /// <param name="value">匹配的值</param>
        /// <returns></returns>
        private string GetName(DataTable dt, string id, string name, string value)
        {
            // Linear scan that returns the first row whose id column text equals value under an
            // ordinal, case-sensitive compare; for value 3, a row whose lan_ID prints as 3
            // matches. No match returns an empty string.
            foreach (DataRow row in dt.Rows)
            {
                if (string.Equals(row[id].ToString(), value))
                {
                    return row[name].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取ID
        /// </summary>
        private string GetCityId(string AreaS, string AreaC, string AreaX)
        {
            // Picks the most specific non-empty argument, X before C before S, passes it to
            // GetParentCity and returns city_Code from the first row; with S and C set but X
            // empty, C is used. The chosen lookup must return a row or indexing throws, and all
            // three empty returns 0.
            var biz = new zp_UserBasicInfoBiz();
            DataTable dt;
            if (!string.IsNullOrEmpty(AreaX))
            {
                dt = biz.GetParentCity(AreaX);
                return dt.Rows[0]["city_Code"].ToString();
            }
            if (!string.IsNullOrEmpty(AreaC))
            {
                dt = biz.GetParentCity(AreaC);
                return dt.Rows[0]["city_Code"].ToString();
            }
            if (!string.IsNullOrEmpty(AreaS))
            {
                dt = biz.GetParentCity(AreaS);
                return dt.Rows[0]["city_Code"].ToString(); ;
            }
            return "0";
        }

        /// <summary>
        /// 获得照片
        /// </summary>
        private string GetPhoto(string user_ID)
        {
            // The fresh zp_Photo is replaced by the GetPhoto result, which is read without a null
            // check. The stored path is returned only when P_ID is nonzero and P_IsOpen is 1; any
            // other case gives the default image path.
            var biz = new zp_PhotoBiz();
            var model = new zp_Photo();
            model = biz.GetPhoto(user_ID);
            if (model.P_ID != 0)
            {
                if (model.P_IsOpen == 1)
                {
                    var photo = model.P_UserPhotoPath;
                    return photo;
                }
                
                    return "/image/PersonPhoto.gif";
            }
            
                return "/image/PersonPhoto.gif";
        }

        /// <summary>
        /// 检查简历是否完整
        /// </summary>
        private string CheckResume(HttpContext context)
        {
            // Lists the incomplete sections as space-separated names, or returns true when nothing
            // is missing or no ResumeId was posted. For example, an empty Ub_Name plus no
            // education rows gives 基本信息 教育背景 with a trailing space.
            var ResumeId = context.Request.Form["ResumeId"];
            if (string.IsNullOrEmpty(ResumeId))
            {
                return "true";
            }
            var userID = SoftClass.Instance.GetByKey("UserID");
            var userInfoBiz = new zp_UserBasicInfoBiz();
            var userInfo = userInfoBiz.Select_UserBasicInfo(userID);
            StringBuilder str = new StringBuilder();
            if (string.IsNullOrEmpty(userInfo.Ub_Name))
            {
                str.Append("基本信息 ");
            }
            var resBiz = new zp_ResumeBiz();
            // GetResumeInfo must return at least one row; when its trade_ID reads exactly 1, the
            // job-intention section is reported as missing.
            DataTable dt = resBiz.GetResumeInfo(ResumeId).Tables["ResumeInfo"];
            if ("1".Equals(dt.Rows[0]["trade_ID"].ToString()))
            {
                str.Append("求职意向 ");
            }          
            var eduBiz = new zp_EducationBiz();
            DataTable edudt = eduBiz.GetEducationByResID(ResumeId).Tables["zp_Education"];
            if (edudt.Rows.Count == 0)
            {
                str.Append("教育背景 ");
            }
            // An empty builder means all three checks passed, so the same true reply as the
            // no-resume case is returned.
            if (string.IsNullOrEmpty(str.ToString()))
            {
                return "true";
            }
            return str.ToString();
        }

        /// <summary>
        /// False makes ASP.NET use a separate handler instance for each request instead of reusing
        /// one.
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
