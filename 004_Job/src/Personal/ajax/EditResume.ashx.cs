/*
 * Builds the HTML editing forms for a resume page. A POSTed "operation" value picks which section
 * to render, and the markup is written back as the response body. EditHtml is the single
 * dispatcher. Builders for existing language, education and work entries cut the entry id from the
 * operation suffix and return nothing unless that entry's Res_ID matches the posted ResumeId.
 * Every builder loads stored values through the zp_Biz classes, fills drop-downs from lookup
 * tables through bindList or bindArea, and concatenates the pieces into one string. The handler
 * keeps no fields, so nothing is shared between requests; each call reads the form and the user id
 * from SoftClass anew.
 */
using System;

using System.Linq;
using System.Web;
using System.Web.SessionState;
using zp_Biz;
using System.Data;
using zp_Dao;
using zp_Model;
using Job.Common;


namespace Job.Personal.ajax
{
    /// <summary>
    /// IHttpHandler whose IsReusable returns false, so ASP.NET does not pool an instance and each
    /// request gets its own handler. That is harmless here because every method works only on
    /// locals and the passed HttpContext.
    /// </summary>
    public class EditResume : IHttpHandler
    {

        /// <summary>
        /// Entry point for the request. All the work happens in EditHtml, and whatever string it
        /// returns, including an empty one, becomes the whole response body.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // The content type is text/plain although the body is HTML markup. The client receives
            // the fragment as raw text rather than as a parsed document.
            context.Response.ContentType = "text/plain";
            context.Response.Write(EditHtml(context));
        }


        /// <summary>
        /// 简历编辑
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string EditHtml(HttpContext context)
        {
            // Both values come from the POST body, not the query string. "operation" names the
            // section or entry to edit, and "ResumeId" names the resume that the section belongs
            // to.
            string strOperation = context.Request.Form["operation"];
            string strRID = context.Request.Form["ResumeId"];
            // When a ResumeId is supplied and ValidatorPage.ValidateID returns true for the user
            // id from SoftClass and that ResumeId, the request ends here with an empty body. If
            // ResumeId is empty, no check is made and dispatch goes on, so builders must cope with
            // an empty rid themselves.
            if (!string.IsNullOrEmpty(strRID) && ValidatorPage.ValidateID(SoftClass.Instance.GetByKey("UserID"), strRID))
            {
                return "";
            }

            // Exact operation names are matched first, and each matched case returns at once. Only
            // the default branch can fall through to the if-chain below, and only when the
            // operation does not contain "language-".
            switch (strOperation)
            {
                case "resumeName":
                    return GetResumeName(strRID);
                case "baseInfo":
                    return GetBaseInfo();
                case "jobstatus":
                    return GetJobStatus(strRID);
                case "anchorself":
                    return GetAnchorSelf(strRID);
                case "jobskill":
                    return GetJobSkill(strRID);
                case "addlanguage":
                    return AddLanguage(strRID);
                default:
                    // Contains, not an exact match, routes per-entry language requests such as
                    // "language-12". GetLanguage then cuts the entry id from the string by fixed
                    // position.
                    if (strOperation.Contains("language-"))
                    {
                        return GetLanguage(strRID, strOperation);
                    }
                    break;
            }
            // This chain is reached only for operations that the switch did not handle. For
            // example, "addeducation" goes to AddEducation, "education-25" goes to GetEducation,
            // "addwork" goes to AddWrok, and "work-3" goes to GetWork. The exact names are tested
            // before the matching substring tests in each pair.
            if (strOperation == "addeducation")
            {
                return AddEducation(strRID);
            }
            else if (strOperation.Contains("education-"))
            {
                return GetEducation(strRID, strOperation);
            }
            else if (strOperation == "addwork")
            {
                return AddWrok(strRID);
            }
            else if (strOperation.Contains("work-"))
            {
                return GetWork(strRID, strOperation);
            }
            // Any operation that matches none of the branches produces an empty response.
            return "";
        }

        #region 获取html
        /// <summary>
        /// 获取简历名称html
        /// </summary>
        /// <param name="rid">简历ID</param>
        /// <returns></returns>
        private string GetResumeName(string rid)
        {
            // Without a resume id there is nothing to load, so the method returns an empty string
            // and no form.
            string strHtml = string.Empty;
            if (!string.IsNullOrEmpty(rid))
            {
                zp_ResumeBiz rbz = new zp_ResumeBiz();
                DataSet ds = rbz.GetResumeInfo(rid);
                // The method reads the first row of the first table that GetResumeInfo returns, so
                // it expects that call to yield at least one row for the id.
                string strResumeName = ds.Tables[0].Rows[0]["res_Name"].ToString();
                // The save link carries url-key='resumeName', the same operation that requested
                // this form. The save and cancel buttons sit above the single required name field.
                strHtml = "<div class='delete_special'><a class='itemsave btn2' href='javascript:void(0)' url-key='resumeName'><span>保存</span></a><a class='itemcancel btn2' href='javascript:void(0)'><span>取消</span></a></div>";
                // The stored name is HTML-encoded before it goes inside the single-quoted value
                // attribute. A quote or an angle bracket in the name therefore stays text and does
                // not end the attribute.
                strHtml = strHtml + "<h3><span class='required'>*</span><input id='txtResumeName' class='text1 filed'  name='txtResumeName' type='text' value='" + HttpUtility.HtmlEncode(strResumeName) + "'/></h3>";
            }
            return strHtml;
        }

        /// <summary>
        /// 获取基本信息html
        /// </summary>
        /// <returns></returns>
        private string GetBaseInfo()
        {
            // Five lookup lists come from the shared BasicTableBiz instance, each read from the
            // "DDLList" table of the returned DataSet. They feed the marital-status, certificate,
            // political, ethnic and education drop-downs below.
            zp_BasicTableBiz btb = zp_BasicTableBiz.Instance;
            DataTable zp_MarryState = btb.GetList("id,MarryState", "zp_MarryState").Tables["DDLList"];
            DataTable zp_Certificate = btb.GetList("cer_ID,cer_Name", "zp_Certificate").Tables["DDLList"];
            DataTable zp_Political = btb.GetList("pol_ID,pol_Name", "zp_Political").Tables["DDLList"];
            DataTable zp_MinZu = btb.GetList("mz_ID,mz_Name", "zp_MinZu").Tables["DDLList"];
            DataTable zp_Qualification = btb.GetList("qua_ID,qua_Name", "zp_Qualification").Tables["DDLList"];
            // Basic information is looked up by the user id, not by the resume id. This section is
            // therefore the same for every resume of one user, and this builder takes no rid.
            string user_ID = SoftClass.Instance.GetByKey("UserID");
            zp_UserBasicInfoBiz ubibz = new zp_UserBasicInfoBiz();
            zp_UserBasicInfo ubi = ubibz.Select_UserBasicInfo(user_ID);
            string birthday = string.Empty;
            string graduation = string.Empty;
            // A Ub_ID of 0 is treated as "no saved record". Both date strings then stay empty, so
            // the date pickers open blank instead of showing a default DateTime.
            if (ubi.Ub_ID != 0)
            {
                birthday = ubi.Ub_Birthday.ToString("yyyy-MM-dd");
                // The graduation time goes through ConvertHelper.ToDateTime before formatting,
                // while the birthday is formatted directly. Both end up as yyyy-MM-dd, for example
                // 1990-05-01.
                graduation = ConvertHelper.ToDateTime(ubi.Ub_GraduationTime).ToString("yyyy-MM-dd");
            }

            // GetCityIds turns a stored city code into an array of ids. bindArea reads indexes 0
            // to 2 of that array as province, city and district and returns three matching option
            // lists. This is done once for the household-registration place and once for the
            // current place.
            string[] hkCity = ubibz.GetCityIds(ubi.City_CodeHK.ToString());
            string[] arrCityHK = bindArea(hkCity);
            string[] liveCity = ubibz.GetCityIds(ubi.City_CodeJZ.ToString());
            string[] arrCityLive = bindArea(liveCity);

            string strBaseInfo = string.Empty;
            // Each select gets its options from bindList with the user's stored id as the
            // pre-selected value. Sex comes from bindSex. The photo src comes from GetPhoto and is
            // HTML-encoded. The area selects take the three strings from bindArea in order.
            strBaseInfo = "<div class='delete_special'><a href='javascript:void(0)' class='itemsave btn2' url-Key='baseInfo'><span>保存</span></a><a class='itemcancel btn2' href='javascript:void(0)'><span>取消</span></a></div>\r\n"
                + "                <div class='pic'><img src='" + HttpUtility.HtmlEncode(GetPhoto(user_ID)) + "' alt='' style='width:100px;height:120px;'/><div style='padding-left: 26px;'><a href='Personal_AccountPicture.aspx' target='_block'>编辑照片</a></div></div>\r\n"
                + "                <ul>\r\n"
                + "                  <li class='name'><span><strong class='required'>*</strong>姓名：</span>\r\n"
                + "                    <label><input name='UserName' class='text1 filed'  type='text' value='" + HttpUtility.HtmlEncode(ubi.Ub_Name) + "'/></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li><span><strong class='required'>*</strong>性别：</span>\r\n"
                + "                    <label>" + bindSex(ubi.Ub_Sex) + "</label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li><span><strong class='required'>*</strong>出生日期：</span>\r\n"
                + "                    <label><input name='UserBirthday' type='text' class='Wdate text1'  value='" + birthday + "' onFocus='WdatePicker({isShowClear:true,readOnly:true})'/></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li><span><strong class='required'>*</strong>身高：</span>\r\n"
                + "                    <label><input name='UserHight' type='text' class='text1 filed'  value='" + HttpUtility.HtmlEncode(ubi.Ub_Hight) + "' style='width:50px'/></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li><span>国籍：</span>\r\n"
                + "                    <label><input name='Countrylevel' class='text1 filed'  type='text' value='" + HttpUtility.HtmlEncode(ubi.Ub_Contry) + "'/></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li><span>民族：</span>\r\n"
                + "                    <label><select name='selEthnic'>" + bindList(zp_MinZu, "mz_ID", "mz_Name", ubi.Mz_ID.ToString()) + "</select></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li class='both'><span><strong class='required'>*</strong>婚姻状况：</span>\r\n"
                + "                    <label><select name='Marriage'>" + bindList(zp_MarryState, "id", "MarryState", ubi.Ub_MarryState.ToString()) + "</select></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li class='special'><span><strong class='required'>*</strong>证件类型：</span>\r\n"
                + "                    <label><select name='IdcardType'>" + bindList(zp_Certificate, "cer_ID", "cer_Name", ubi.Cer_ID.ToString()) + "</select></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li class='special'><span>证件号码：</span>\r\n"
                + "                    <label style='width:190px;'><input name='IdcardCode' class='text1 filed'  type='text' value='" + HttpUtility.HtmlEncode(ubi.Ub_Certificate) + "'/></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li class='both'><span><strong class='required'>*</strong>户籍所在地：</span>\r\n"
                + "                    <div><select id='accountAreaS' name='accountAreaS'>" + arrCityHK[0] + "</select>\r\n"
                + "                    <select id='accountAreaC' name='accountAreaC'>" + arrCityHK[1] + "</select>\r\n"
                + "                    <select id='accountAreaX' name='accountAreaX'>" + arrCityHK[2] + "</select> </div>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li class='both'><span><strong class='required'>*</strong>当前所在地：</span>\r\n"
                + "                    <div><select id='currentAreaS' name='currentAreaS'>" + arrCityLive[0] + "</select>\r\n"
                + "                    <select id='currentAreaC' name='currentAreaC'>" + arrCityLive[1] + "</select>\r\n"
                + "                    <select id='currentAreaX' name='currentAreaX'>" + arrCityLive[2] + "</select></div>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li class='special'><span><strong class='required'>*</strong>政治面貌：</span>\r\n"
                + "                    <label><select name='PoliticalFace'>" + bindList(zp_Political, "pol_ID", "pol_Name", ubi.Pol_ID.ToString()) + "</select></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>  <li class='special'><span>毕业时间：</span>\r\n"
                + "                    <label>\r\n"
                + "                    <div ><input name='GraduationTime' type='text'  style='width:130px;' class='Wdate text1'  value='" + graduation + "' onFocus='WdatePicker({isShowClear:true,readOnly:true})'/></div>\r\n"
                + "                    </label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li class='special'><span><strong class='required'>*</strong>教育程度：</span>\r\n"
                + "                    <label><select name='Education'>" + bindList(zp_Qualification, "qua_ID", "qua_Name", ubi.Qua_ID.ToString()) + "</select></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                \r\n"
                + "                  <li class='special'><span><strong class='required'>*</strong>手机：</span>\r\n"
                + "                    <label>\r\n"
                + "                    <div class='validation'><input name='Mobilehones' class='text1 filed'  type='text' value='" + HttpUtility.HtmlEncode(ubi.Ub_ContactNumber1) + "' style='width:100px;'/></div>\r\n"
                + "                    </label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li class='special'><span>固定电话：</span>\r\n"
                + "                    <label><input name='Telephone' type='text' class='text1 filed'  value='" + HttpUtility.HtmlEncode(ubi.Ub_ContactNumber2) + "' style='width:100px;' /></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li class='special'><span>地址：</span>\r\n"
                + "                    <label><input name='AddressInfo' type='text' class='text1 filed'  value='" + HttpUtility.HtmlEncode(ubi.Ub_Address) + "'/></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li class='special'><span>邮编：</span>\r\n"
                + "                    <label><input name='PostCode' type='text' class='text1 filed'  value='" + HttpUtility.HtmlEncode(ubi.Ub_Postcode) + "'/></label>\r\n"
                + "                    <div class='clear'></div>\r\n"
                + "                  </li>\r\n"
                + "                  <li class='clear'></li>\r\n"
                + "                </ul>";
            // The whole basic-information form is returned as one string, with \r\n line breaks
            // kept from the template.
            return strBaseInfo;
        }


        /// <summary>
        /// Builds the job-status form: current trade, job, level, years of experience and salary,
        /// overseas experience, and the wished-for trade, job, nature, area, salary and start time.
        /// Each field starts from a default and is overwritten only when a resume id is given.
        /// </summary>
        private string GetJobStatus(string rid)
        {
            // These defaults are used when rid is empty. Id defaults of "0" make bindList
            // pre-select a lookup row only if one has the id "0". Salaries start at "0.00", and
            // the picker labels show their "please choose" prompts.
            string level = "0";
            string time = "0";
            string currentMoney = "0.00";
            string isForeign = "0";
            string nature = "0";
            string wishMoney = "0.00";
            string dogang = "0";
            string currentTradeName = "请选择现从事的行业";
            string currentTradeId = string.Empty;
            string currentJobName = "请选择现从事的职业";
            string currentJobId = string.Empty;
            string wishTradeName = "请选择期望从事的行业";
            string wishTradeId = string.Empty;
            string wishJobSortName = "请选择期望从事的职业";
            string wishJobSortId = string.Empty;
            string wishAddressName = "请选择期望工作地区";
            string wishAddressId = string.Empty;
            // This is the BasicTableBiz from the zp_Biz namespace. It supplies the job-level,
            // work-time, job-nature and start-time lookup tables used after the resume data is
            // loaded.
            zp_Biz.BasicTableBiz btb = zp_Biz.BasicTableBiz.Instance;
            if (!string.IsNullOrEmpty(rid))
            {
                zp_ResumeBiz rbz = new zp_ResumeBiz();
                // All stored values are read from the first row of the "ResumeInfo" table, so a
                // resume id that returns no rows cannot be rendered.
                DataTable dt = rbz.GetResumeInfo(rid).Tables["ResumeInfo"];
                string tradeId = dt.Rows[0]["trade_ID"].ToString();
                string sortId = dt.Rows[0]["Sort_ID"].ToString();
                level = dt.Rows[0]["jl_ID"].ToString();
                time = dt.Rows[0]["workTime_ID"].ToString();
                currentMoney = dt.Rows[0]["jw_CurrentMoney"].ToString();
                isForeign = dt.Rows[0]["jw_ForeignWork"].ToString();
                nature = dt.Rows[0]["jn_ID"].ToString();
                wishMoney = dt.Rows[0]["jw_WillMoney"].ToString();
                dogang = dt.Rows[0]["jw_DaoGang"].ToString();
                currentTradeName = "请选择当前从事行业";
                // A stored trade_ID of "1" counts as "not chosen". The hidden CurrentTrade input
                // then stays empty and the button shows the prompt. Any other id is kept and its
                // name is fetched through GetWishTrade.
                if (!"1".Equals(tradeId))
                {
                    currentTradeId = tradeId;
                    currentTradeName = rbz.GetWishTrade(tradeId);
                }
                currentJobName = "请选择当前从事职位";
                // Sort_ID follows the same rule as trade_ID. "1" leaves the job unselected, and
                // any other value is kept and named through GetWishJobSort.
                if (!"1".Equals(sortId))
                {
                    currentJobId = sortId;
                    currentJobName = rbz.GetWishJobSort(sortId);
                }
                // The wished-for trade, job and area labels come straight from stored text
                // columns. When a column is empty, the label falls back to a prompt.
                wishTradeName = string.IsNullOrEmpty(dt.Rows[0]["Jw_Trade"].ToString()) ? "请选择期望从事的行业" : dt.Rows[0]["Jw_Trade"].ToString();
                wishJobSortName = string.IsNullOrEmpty(dt.Rows[0]["jw_JobSort"].ToString()) ? "请选择期望从事的职位" : dt.Rows[0]["jw_JobSort"].ToString();
                wishAddressName = string.IsNullOrEmpty(dt.Rows[0]["jw_CityName"].ToString()) ? "请选择期望工作的地区" : dt.Rows[0]["jw_CityName"].ToString();
                // The hidden ids behind the three wished-for pickers come from a separate
                // GetResumeId lookup. If it returns null, the ids stay empty even when the labels
                // above show stored names.
                zp_Model.Personal.zp_ResumeId resumeIds = rbz.GetResumeId(rid);
                if (resumeIds != null)
                {
                    wishTradeId = resumeIds.WishTradeId;
                    wishJobSortId = resumeIds.WishJobSortId;
                    wishAddressId = resumeIds.WishAddressId;
                }
            }
            // The four drop-down sources are loaded after the resume data. They are matched
            // against the level, time, nature and start-time ids read above, or against the "0"
            // defaults.
            DataTable jobLevel = btb.GetJobLevel().Tables["zp_JobLevel"];
            DataTable workTime = btb.GetWorkTime().Tables["zp_WorkTime"];
            DataTable jobnature = btb.GetJobNature().Tables["zp_JobNature"];
            DataTable daogang = btb.GetDaoGang().Tables["zp_DaoGang"];
            // The save link's url-Key is 'jobstatus'. Trade, job and area use
            // button-plus-hidden-input pairs, so only their encoded labels and ids are written
            // here. bindForeignWork supplies the overseas-experience radio pair.
            string infoJobStatus = "<div class='delete_special'><a href='javascript:void(0)'  class='itemsave btn2' url-Key='jobstatus'><span>保存</span></a><a class='itemcancel btn2' href='javascript:void(0)'><span>取消</span></a></div>\r\n"
                + "                <ul>\r\n"
                + "                    <li class='both'><span><strong class='required'>*</strong>现从事行业：</span>\r\n"
                + "                    <label><a href='javascript:void(0)' class='btn4' id='btnCurrentTrade'><span id='spCurrentTrade'>" + HttpUtility.HtmlEncode(currentTradeName) + "</span></a><input id='CurrentTrade' name='CurrentTrade' type='hidden' value='" + HttpUtility.HtmlEncode(currentTradeId) + "'/></label>\r\n"
                + "                    <div class='clear'></div></li>\r\n"
                + "                    <li class='both'><span><strong class='required'>*</strong>现从事职业：</span>\r\n"
                + "                    <label><a href='javascript:void(0)' class='btn4' id='btnCurrentJob'><span id='spCurrentJob'>" + HttpUtility.HtmlEncode(currentJobName) + "</span></a><input id='CurrentJob' name='CurrentJob' type='hidden' value = '" + HttpUtility.HtmlEncode(currentJobId) + "'/></label>\r\n"
                + "                    <div class='clear'></div></li>\r\n"
                + "                    <li class='both'><span><strong class='required'>*</strong>现职位级别：</span>\r\n"
                + "                    <label><select name='currentJobLevel'>" + bindList(jobLevel, "jl_ID", "jl_Name", level) + "</select></label>\r\n"
                + "                    <div class='clear'></div></li>\r\n"
                + "                    <li class='special'><span><strong class='required'>*</strong>工作年限：</span>\r\n"
                + "                    <label><select name='currentWorkTime'>" + bindList(workTime, "wt_ID", "wt_Name", time) + "</select></label>\r\n"
                + "                    <div class='clear'></div></li>\r\n"
                + "                    <li class='special'><span><strong class='required'>*</strong>目前薪水：</span>\r\n"
                + "                    <label><input name='currentMoney' class='text1 filed' type='text' value='" + HttpUtility.HtmlEncode(currentMoney) + "' style='width:80px;'></label>\r\n"
                + "                    <div class='clear'></div></li>\r\n"
                + "                    <li class='special'><span><strong class='required'>*</strong>海外工作经历：</span>" + bindForeignWork(isForeign) + "                    \r\n"
                + "                    <div class='clear'></div></li>\r\n"
                + "                    <li class='both'><span><strong class='required'>*</strong>期望从事行业：</span>\r\n"
                + "                    <label><a href='javascript:void(0)' class='btn4' id='btnWishTrade'><span id='spWishTrade'>" + HttpUtility.HtmlEncode(wishTradeName) + "</span></a><input id='WishTrade' name='WishTrade' type='hidden' value = '" + HttpUtility.HtmlEncode(wishTradeId) + "'/></label>\r\n"
                + "                    <div class='clear'></div></li>\r\n"
                + "                    <li class='both'><span><strong class='required'>*</strong>期望从事职业：</span>\r\n"
                + "                    <label><a href='javascript:void(0)' class='btn4' id='btnWishJobSort'><span id='spWinshJobSort'>" + HttpUtility.HtmlEncode(wishJobSortName) + "</span></a><input id='WishJobSort' name='WishJobSort' type='hidden' value='" + HttpUtility.HtmlEncode(wishJobSortId) + "' /></label>\r\n"
                + "                    <div class='clear'></div></li>\r\n"
                + "                    <li class='special'><span><strong class='required'>*</strong>期望工作性质：</span>\r\n"
                + "                    <label style='width:200px;'><select name='wishJobNature'>" + bindList(jobnature, "jn_ID", "jn_Name", nature) + "</select></label>\r\n"
                + "                    <div class='clear'></div></li>\r\n"
                + "                    <li class='special'><span><strong class='required'>*</strong>期望工作地区：</span>\r\n"
                + "                    <label><a href='javascript:void(0)' class='btn4' id='btnWishAddress'><span id='spWishAddres'>" + HttpUtility.HtmlEncode(wishAddressName) + "</span></a><input id='WishAddress' name='WishAddress' type='hidden' value='" + HttpUtility.HtmlEncode(wishAddressId) + "' /></label>\r\n"
                + "                    <div class='clear'></div></li>\r\n"
                + "                    <li class='special'><span><strong class='required'>*</strong>期望薪水：</span>\r\n"
                + "                    <label><input name='wishjobMoney' class='text1 filed' type='text' value='" + HttpUtility.HtmlEncode(wishMoney) + "' style='width:80px;'></label>\r\n"
                + "                    <div class='clear'></div></li>\r\n"
                + "                    <li class='special'><span><strong class='required'>*</strong>到岗时间：</span>\r\n"
                + "                    <label><select name='wishWorkTime'>" + bindList(daogang, "dg_ID", "dg_DaoGang", dogang) + "</select></label>\r\n"
                + "                    <div class='clear'></div></li>                        \r\n"
                + "                    <li class='clear'></li>\r\n"
                + "                </ul>";
            // Returns the job-status form markup.
            return infoJobStatus;
        }
        /// <summary>
        /// 获取自我评价html
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        private string GetAnchorSelf(string rid)
        {
            // Both texts default to empty, so with no resume id the self-assessment and
            // career-goal textareas render blank but the form is still returned.
            string strGoalScore = string.Empty;
            string strGoalName = string.Empty;
            if (!string.IsNullOrEmpty(rid))
            {
                zp_Biz.BasicTableBiz btb = zp_Biz.BasicTableBiz.Instance;
                zp_ResumeBiz rbz = new zp_ResumeBiz();
                DataSet ds = rbz.GetResumeInfo(rid);
                // Self-assessment and career goal come from the first row of the "ResumeInfo"
                // table in the same DataSet.
                strGoalScore = ds.Tables["ResumeInfo"].Rows[0]["res_GoalScore"].ToString();
                strGoalName = ds.Tables["ResumeInfo"].Rows[0]["res_GoalName"].ToString();
            }
            string strHtml = string.Empty;
            // The texts are HTML-encoded inside the textareas. A stored "</textarea>" therefore
            // shows as text and does not close the element early.
            strHtml = "<div class='delete_special'><a href='javascript:void(0)'  class='itemsave btn2' url-Key='anchorself'><span>保存</span></a><a class='itemcancel btn2' href='javascript:void(0)'><span>取消</span></a></div>\r\n"
                    + "                <ul>\r\n"
                    + "                <li><span><strong class='required'>*</strong>自我评价：</span>\r\n"
                    + "                  <label><textarea name='goalScore' class='text2 filed'  style='width:400px;height:80px;'>" + HttpUtility.HtmlEncode(strGoalScore) + "</textarea></label>\r\n"
                    + "                  <div class='clear'></div>\r\n"
                    + "                </li>\r\n"
                    + "                <li class='clear'></li>\r\n"
                    + "                <li><span>职业目标：</span>\r\n"
                    + "                   <label><textarea name='GoalName' class='text2 filed'  style='width:400px;height:80px;'>" + HttpUtility.HtmlEncode(strGoalName) + "</textarea></label>\r\n"
                    + "                   <div class='clear'></div>\r\n"
                    + "                </li>\r\n"
                    + "                <li class='clear'></li>\r\n"
                    + "                </ul>";
            return strHtml;

        }

        /// <summary>
        /// 获取职业技能html
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        private string GetJobSkill(string rid)
        {
            // Without a resume id the skills textarea renders empty. With one, res_Skill is read
            // from the first "ResumeInfo" row.
            string strResSkill = string.Empty;
            if (!string.IsNullOrEmpty(rid))
            {
                zp_Biz.BasicTableBiz btb = zp_Biz.BasicTableBiz.Instance;
                zp_ResumeBiz rbz = new zp_ResumeBiz();
                DataSet ds = rbz.GetResumeInfo(rid);
                strResSkill = ds.Tables["ResumeInfo"].Rows[0]["res_Skill"].ToString();
            }
            // A single-textarea form whose save link carries url-Key 'jobskill'.
            string strHtml = "<div class='delete_special'><a href='javascript:void(0)'  class='itemsave btn2' url-Key='jobskill' ><span>保存</span></a><a class='itemcancel btn2' href='javascript:void(0)'><span>取消</span></a></div>\r\n"
                    + "                <ul>\r\n"
                    + "                   <li><span>职业技能：</span>\r\n"
                    + "                    <label><textarea name='ResSkill' class='text2 filed'  style='width:400px;height:80px;'>" + HttpUtility.HtmlEncode(strResSkill) + "</textarea></label></li>\r\n"
                    + "                   <li class='clear'></li>\r\n"
                    + "                </ul>";
            return strHtml;
        }
        /// <summary>
        /// 增加一条语种
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        private string AddLanguage(string rid)
        {
            // Builds a blank form for a new language entry. The options come only from the
            // language and language-level lookup tables.
            BasicTableBiz btb = BasicTableBiz.Instance;
            DataTable zp_Language = btb.GetLanguage().Tables["zp_Language"];
            DataTable zp_LanguageQualification = btb.GetLanguageQualification().Tables["zp_LanguageQualification"];

            // "0" is passed as the selection, so a new entry pre-selects nothing unless a lookup
            // row's id is "0". The form has a save link keyed 'languageAdd' and a delete link of
            // class itemAddDel instead of itemDelete and cancel.
            string strhtml = "<div class='edit_content'>\r\n"
                + "                <div class='delete_special'><a href='javascript:void(0)' class='btn2 itemsave' url-Key='languageAdd'><span>保存</span></a><a href='javascript:void(0)' class='btn2 itemAddDel'><span>删除</span></a></div>\r\n"
                + "                    <ul>\r\n"
                + "                    <li class='both'><span><strong class='required'>*</strong>语种名称：</span><select name='languageName'>" + bindList(zp_Language, "lan_ID", "lan_Name", "0") + "</select><div class='clear'></div></li>\r\n"
                + "                    <li class='both'><span><strong class='required'>*</strong>掌握程度：</span><select name='languageQuali'>" + bindList(zp_LanguageQualification, "lq_ID", "lq_Name", "0") + "</select><div class='clear'></div></li>\r\n"
                + "                    </ul>\r\n"
                + "                </div>";
            return strhtml;
        }


        private string GetLanguage(string rid, string operation)
        {
            // The entry id is everything after the first 9 characters, the length of "language-".
            // For example, "language-12" gives "12".
            string rlid = operation.Substring(9);
            zp_ResumeLanguageBiz reb = new zp_ResumeLanguageBiz();
            zp_ResumeLanguage resume = reb.GetResLanByRLID(rlid);
            // The entry must belong to the posted resume. If its Res_ID, turned to a string, does
            // not equal rid exactly, an empty string is returned and no form is built.
            if (resume.Res_ID.ToString() != rid)
            {
                return "";
            }
            DataTable dtResumeLan = reb.GetResLanByResID(rid).Tables["zp_ResumeLanguage"];

            BasicTableBiz btb = BasicTableBiz.Instance;
            DataTable zp_Language = btb.GetLanguage().Tables["zp_Language"];
            DataTable zp_LanguageQualification = btb.GetLanguageQualification().Tables["zp_LanguageQualification"];

            string strhtml = string.Empty;
            // The operation string, encoded, goes into url-Key on both the save link and the
            // delete link, so both buttons carry the same entry key as this request. The stored
            // language and level ids pre-select the two drop-downs.
            strhtml = "<div class='delete_special'><a href='javascript:void(0)' class='btn2 itemsave' url-Key='" + HttpUtility.HtmlEncode(operation) + "'><span>保存</span></a><a href='javascript:void(0)' class='btn2 itemDelete' url-Key='" + HttpUtility.HtmlEncode(operation) + "'><span>删除</span></a><a class='itemcancel btn2' href='javascript:void(0)'><span>取消</span></a></div>\r\n"
                        + "                  <ul>\r\n"
                        + "                    <li class='both'><span><strong class='required'>*</strong>语种名称：</span><select name='languageName'>" + bindList(zp_Language, "lan_ID", "lan_Name", resume.Lan_ID.ToString()) + "</select><div class='clear'></div></li>\r\n"
                        + "                    <li class='both'><span><strong class='required'>*</strong>掌握程度：</span><select name='languageQuali'>" + bindList(zp_LanguageQualification, "lq_ID", "lq_Name", resume.Qua_ID.ToString()) + "</select><div class='clear'></div></li>\r\n"
                        + "                  </ul>";
            return strhtml;
        }

        /// <summary>
        /// 增加一条教育经历
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        private string AddEducation(string rid)
        {
            // Builds a blank form for a new education entry. The major-category and qualification
            // drop-downs are filled from lookup tables, and "0" is passed as the selection.
            BasicTableBiz btb = BasicTableBiz.Instance;
            DataTable zp_Professional = btb.GetProfessional().Tables["zp_Professional"];
            DataTable zp_Qualification = btb.GetQualification().Tables["zp_Qualification"];

            // The save link is keyed 'addeducationsave' and the delete link uses class itemAddDel.
            // The date inputs use WdatePicker without a dateFmt, while the work forms use yyyy-MM.
            string strhtml = "<div class='edit_content'>\r\n"
                + "                  <div class='delete_special'><a href='javascript:void(0)' class='btn2 itemsave' url-Key='addeducationsave'><span>保存</span></a><a href='javascript:void(0)' class='btn2 itemAddDel'><span>删除</span></a></div>\r\n"
                + "                    <ul>\r\n"
                    + "                      <li class='both'><span><strong class='required'>*</strong>开始时间：</span><input name='eduBeginTime' type='text' class='Wdate text1' onFocus='WdatePicker({isShowClear:true,readOnly:true})'/><div class='clear'></div></li>\r\n"
                    + "                      <li class='both'><span><strong class='required'>*</strong>截止时间：</span><input name='eduEndTime' type='text' class='Wdate text1' onFocus='WdatePicker({isShowClear:true,readOnly:true})' /><div class='clear'></div></li>\r\n"
                    + "                      <li class='both'><span><strong class='required'>*</strong>学校名称：</span><input name='eduSchoolName' class='text2 filed'  type='text'/><div class='clear'></div></li>\r\n"
                    + "                      <li class='both'><span>学校所在地：</span><input name='eduSchoolAddress' class='text2 filed'  type='text'/><div class='clear'></div></li>\r\n"
                    + "                      <li class='both'><span><strong class='required'>*</strong>专业类别：</span><select name='eduProfessionalType'>" + bindList(zp_Professional, "pro_ID", "pro_Name", "0") + "</select><div class='clear'></div></li>\r\n"
                    + "                      <li class='both'><span><strong class='required'>*</strong>专业名称：</span><input name='eduProfessionalName' class='text2 filed'  type='text'/><div class='clear'></div></li>\r\n"
                    + "                      <li class='both'><span><strong class='required'>*</strong>学历：</span><select name='eduQua'>" + bindList(zp_Qualification, "qua_ID", "qua_Name", "0") + "</select><div class='clear'></div></li>\r\n"
                    + "                      <li class='both'><span>专业描述：</span><textarea name='eduProDes' class='text2 filed'  style='width:400px;height:80px;'></textarea><div class='clear'></div></li>\r\n"
                + "                    </ul>\r\n"
                    + "                  </div>";
            return strhtml;
        }

        /// <summary>
        /// 获取教育经历
        /// </summary>
        /// <param name="rid"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        private string GetEducation(string rid, string operation)
        {
            // The entry id is everything after the first 10 characters, the length of
            // "education-". For example, "education-25" gives "25".
            string eduID = operation.Substring(10);//分割出教育经历ID
            zp_EducationBiz eb = new zp_EducationBiz();
            zp_Education edu = eb.GetEducationByEduID(eduID);
            // This is the same ownership rule as for languages. The entry is rendered only when
            // its Res_ID, as a string, equals the posted resume id; otherwise the result is empty.
            if (edu.Res_ID.ToString() != rid)
            {
                return "";
            }

            BasicTableBiz btb = BasicTableBiz.Instance;
            DataTable zp_Professional = btb.GetProfessional().Tables["zp_Professional"];
            DataTable zp_Qualification = btb.GetQualification().Tables["zp_Qualification"];

            string strhtml = string.Empty;
            // Stored values are HTML-encoded into the inputs. The major description instead has
            // each "<br />" turned back into a newline for the textarea, so "a<br />b" shows as
            // two lines, "a" and "b".
            strhtml = "<div class='delete_special'><a href='javascript:void(0)' class='btn2 itemsave' url-Key='" + HttpUtility.HtmlEncode(operation) + "'><span>保存</span></a><a href='javascript:void(0)' class='btn2 itemDelete' url-Key='" + HttpUtility.HtmlEncode(operation) + "'><span>删除</span></a><a class='itemcancel btn2' href='javascript:void(0)'><span>取消</span></a></div>\r\n"
                        + "              <ul>\r\n"
                        + "                <li class='both'><span><strong class='required'>*</strong>开始时间：</span><input name='eduBeginTime' class='Wdate text1'  type='text' value='" + HttpUtility.HtmlEncode(edu.Edu_BeginTime) + "' onFocus='WdatePicker({isShowClear:true,readOnly:true})'/><div class='clear'></div></li>\r\n"
                        + "                <li class='both'><span><strong class='required'>*</strong>截止时间：</span><input name='eduEndTime' class='Wdate text1'  type='text' value='" + HttpUtility.HtmlEncode(edu.Edu_EndTime) + "' onFocus='WdatePicker({isShowClear:true,readOnly:true})'/><div class='clear'></div></li>\r\n"
                        + "                <li class='both'><span><strong class='required'>*</strong>学校名称：</span><input name='eduSchoolName' class='text1 filed'  type='text' value='" + HttpUtility.HtmlEncode(edu.Edu_School) + "'/><div class='clear'></div></li>\r\n"
                        + "                <li class='both'><span>学校所在地：</span><input name='eduSchoolAddress' class='text1 filed'  type='text' value='" + HttpUtility.HtmlEncode(edu.Edu_SchoolAddress) + "' /><div class='clear'></div></li>\r\n"
                        + "                <li class='both'><span><strong class='required'>*</strong>专业类别：</span><select name='eduProfessionalType'>" + bindList(zp_Professional, "pro_ID", "pro_Name", edu.Pro_ID.ToString()) + "</select><div class='clear'></div></li>\r\n"
                        + "                <li class='both'><span><strong class='required'>*</strong>专业名称：</span><input name='eduProfessionalName' class='text1 filed'  type='text' value='" + HttpUtility.HtmlEncode(edu.Edu_ProName) + "' /><div class='clear'></div></li>\r\n"
                        + "                <li class='both'><span><strong class='required'>*</strong>学历：</span><select name='eduQua'>" + bindList(zp_Qualification, "qua_ID", "qua_Name", edu.Qua_ID.ToString()) + "</select><div class='clear'></div></li>\r\n"
                        + "                <li class='both'><span>专业描述：</span><textarea name='eduProDes' class='text2 filed'>" + edu.Edu_ProRemark.Replace("<br />", "\n") + "</textarea><div class='clear'></div></li>\r\n"
                        + "              </ul>";
            return strhtml;
        }

        /// <summary>
        /// 增加一条工作经历
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        private string AddWrok(string rid)
        {
            // Builds a blank form for a new work entry. Only the company-size drop-down needs a
            // lookup table; trade and company type are chosen through picker buttons with hidden
            // inputs.
            BasicTableBiz btb = BasicTableBiz.Instance;
            DataTable zp_CompanySize = btb.GetCompanySize().Tables["zp_CompanySize"];
            string strHtml = "<div class='edit_content'>\r\n"
                        + "                        <div class='delete_special'><a href='javascript:void(0)' class='btn2 itemsave' url-Key='addworksave'><span>保存</span></a><a href='javascript:void(0)' class='btn2 itemAddDel'><span>删除</span></a></div>\r\n"
                        + "                      <ul>";
            // Work dates use WdatePicker with dateFmt 'yyyy-MM', so they hold year and month only,
            // for example 2015-03.
            strHtml += "<li class='both'><span><strong class='required'>*</strong>开始日期：</span><input name='workBeginTime' class='Wdate text1' type='text' onFocus=\"WdatePicker({isShowClear:true,readOnly:true,dateFmt:'yyyy-MM'})\"/><div class='clear'></div></li>";
            strHtml += "<li class='both'><span><strong class='required'>*</strong>截止日期：</span><input name='workEndTime' class='Wdate text1' type='text' onFocus=\"WdatePicker({isShowClear:true,readOnly:true,dateFmt:'yyyy-MM'})\"/><div class='clear'></div></li>";
            // The hidden inputs wordIndustry and workTrade start empty, and their buttons show
            // prompts until the client fills them. The delete link uses class itemAddDel.
            strHtml += "<li class='both'><span><strong class='required'>*</strong>公司名称：</span><label style='margin-top: 2px;'><input name='workCompany' class='text1 filed'  type='text'/></label><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span><strong class='required'>*</strong>所属行业：</span><label><a href='javascript:void(0)' class='btn4' id='btnwordTrade'><span id='spwordTrade'>请选择所属行业</span></a><input id='wordIndustry' name='wordIndustry' type='hidden'/></label><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span><strong class='required'>*</strong>公司性质：</span><label><a href='javascript:void(0)' class='btn4' id='btnxingzhi'><span id='spxingzhi'>请选择公司性质</span></a><input id='workTrade' name='workTrade' type='hidden'/></label><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span>公司规模：</span><select name='workScale'>" + bindList(zp_CompanySize, "size_ID", "size_Name", "0") + "</select><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span>工作地点：</span><input name='workAddress' class='text1 filed'  type='text'/><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span>所在部门：</span><input name='workDept' class='text1 filed'  type='text'/><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span><strong class='required'>*</strong>职位名称：</span><input name='workPostName' class='text1 filed'  type='text' /><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span>工作描述：</span><textarea name='workDescription' class='text2 filed'  style='width:400px;height:80px;'></textarea><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span>离职原因：</span><textarea name='wrokDeparture' class='text2 filed'  style='width:400px;height:80px;'></textarea><div class='clear'></div></li>\r\n"
                            + "                    </ul>\r\n"
                            + "                  </div>";
            return strHtml;
        }

        private string GetWork(string rid, string operation)
        {
            // The entry id is everything after the first 5 characters, the length of "work-". For
            // example, "work-3" gives "3".
            string expID = operation.Substring(5);//分割出工作ID
            zp_ResumeJobExperienceBiz be = new zp_ResumeJobExperienceBiz();
            zp_ResumeJobExperience exp = be.GetResJobExpByExpID(expID);
            // The work entry is shown only if it belongs to the posted resume; otherwise an empty
            // string is returned.
            if (exp.Res_ID.ToString() != rid)
            {
                return "";
            }

            BasicTableBiz btb = BasicTableBiz.Instance;
            // Trade and company type are shown as button labels, not selects. GetListName turns
            // the stored ids into display names, which are empty if the id is not found in the
            // lookup table.
            string strTrade = GetListName(btb.GetTrade().Tables["zp_Trade"], "trade_ID", "trade_Name", exp.Trade_ID.ToString());
            string strPro = GetListName(btb.GetCompanyPorperty().Tables["zp_CompanyPorperty"], "pro_ID", "pro_Name", exp.Pro_ID.ToString());
            DataTable zp_CompanySize = btb.GetCompanySize().Tables["zp_CompanySize"];
            // The save and delete links both carry the encoded operation string in url-Key, as in
            // the other per-entry forms.
            string strHtml = "<div class='delete_special'><a href='javascript:void(0)' class='btn2 itemsave' url-Key='" + HttpUtility.HtmlEncode(operation) + "'><span>保存</span></a><a href='javascript:void(0)' class='btn2 itemDelete' url-Key='" + HttpUtility.HtmlEncode(operation) + "'><span>删除</span></a><a class='itemcancel btn2' href='javascript:void(0)'><span>取消</span></a></div>";
            // The stored begin and end times are encoded into date inputs that use the same
            // month-only picker format as a new entry.
            strHtml += "<ul><li class='both'><span><strong class='required'>*</strong>开始日期：</span><input name='workBeginTime' class='Wdate text1'  value='" + HttpUtility.HtmlEncode(exp.Exp_BeginTime) + "' type='text' onFocus=\"WdatePicker({isShowClear:true,readOnly:true,dateFmt:'yyyy-MM'})\"/><div class='clear'></div></li>";
            strHtml += "<li class='both'><span><strong class='required'>*</strong>截止日期：</span><input name='workEndTime' class='Wdate text1' value='" + HttpUtility.HtmlEncode(exp.Exp_EndTime) + "' type='text' onFocus=\"WdatePicker({isShowClear:true,readOnly:true,dateFmt:'yyyy-MM'})\"/><div class='clear'></div></li>";
            // The hidden trade and company-type inputs get the stored ids and the buttons get the
            // looked-up names. The description and leaving-reason textareas have "<br />" turned
            // back into newlines.
            strHtml += "<li class='both'><span><strong class='required'>*</strong>公司名称：</span><label style='margin-top: 2px;'><input name='workCompany' class='text1 filed'  value='" + HttpUtility.HtmlEncode(exp.Exp_CompanyName) + "' type='text'/></label><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span><strong class='required'>*</strong>所属行业：</span><label><a href='javascript:void(0)' class='btn4' id='btnwordTrade'><span id='spwordTrade'>" + HttpUtility.HtmlEncode(strTrade) + "</span></a><input id='wordIndustry' name='wordIndustry' value='" + HttpUtility.HtmlEncode(exp.Trade_ID) + "' type='hidden'/></label><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span><strong class='required'>*</strong>公司性质：</span><label><a href='javascript:void(0)' class='btn4' id='btnxingzhi'><span id='spxingzhi'>" + HttpUtility.HtmlEncode(strPro) + "</span></a><input id='workTrade' name='workTrade' type='hidden' value='" + HttpUtility.HtmlEncode(exp.Pro_ID.ToString()) + "' /></label><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span>公司规模：</span><select name='workScale'>" + bindList(zp_CompanySize, "size_ID", "size_Name", exp.Size_ID.ToString()) + "</select><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span>工作地点：</span><input name='workAddress' class='text1 filed' value='" + HttpUtility.HtmlEncode(exp.Exp_CompanyAddress) + "' type='text'/><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span>所在部门：</span><input name='workDept' class='text1 filed' value='" + HttpUtility.HtmlEncode(exp.Exp_Part) + "' type='text'/><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span><strong class='required'>*</strong>职位名称：</span><input name='workPostName' class='text1 filed'  value='" + HttpUtility.HtmlEncode(exp.Exp_Job) + "' type='text' /><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span>工作描述：</span><textarea name='workDescription' class='text2 filed' style='width:400px;height:80px;'>" + exp.Exp_Des.Replace("<br />", "\n") + "</textarea><div class='clear'></div></li>\r\n"
                            + "                      <li class='both'><span>离职原因：</span><textarea name='wrokDeparture' class='text2 filed' style='width:400px;height:80px;'>" + exp.Exp_Reason.Replace("<br />", "\n") + "</textarea><div class='clear'></div></li>\r\n"
                            + "                    </ul>";
            return strHtml;
        }
        #endregion
        /// <summary>
        /// 获取行业或者公司性质的名字
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="strCheck"></param>
        /// <returns></returns>
        private string GetListName(DataTable dt, string id, string name, string strCheck)
        {
            // Returns the name from the first row whose id column, as a string, equals strCheck
            // exactly. Rows after the first match are not examined.
            foreach (DataRow dr in dt.Rows)
            {
                if (string.Equals(dr[id].ToString(), strCheck))
                {
                    return dr[name].ToString();
                }
            }
            // When no row matches, or the table is empty, the result is an empty string, so the
            // caller's label renders blank.
            return "";
        }

        #region 绑定列表数据
        private string bindList(DataTable dt, string id, string name, string strCheck)
        {
            // Builds one <option> per row, in table order. An empty table yields an empty string,
            // which leaves the select with no options.
            string builder = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                // The match is an exact, case-sensitive string comparison of the id column's text.
                // A stored "5" selects the row with id "5" but not one with "05". If several rows
                // match, each is marked selected.
                if (string.Equals(dr[id].ToString(), strCheck))
                {
                    // Both the id and the display name are HTML-encoded before going into the
                    // option.
                    builder += "<option selected='selected' value='" + HttpUtility.HtmlEncode(dr[id].ToString()) + "'>" + HttpUtility.HtmlEncode(dr[name].ToString()) + "</option>";
                }
                else
                {
                    builder += "<option value='" + HttpUtility.HtmlEncode(dr[id].ToString()) + "'>" + HttpUtility.HtmlEncode(dr[name].ToString()) + "</option>";
                }
            }
            return builder;
        }
        #endregion
        #region 判断性别
        private string bindSex(int value)
        {
            string strSex = string.Empty;
            // Only the value 1 checks the female radio (value 1). Every other value, including 0
            // for a missing record, checks the male radio (value 0).
            if (value == 1)//女
            {
                strSex = "<input name='UserSex' type='radio' value='0'/>男<input name='UserSex'type='radio' value='1' checked='checked'/>女";
            }
            else//男
            {
                strSex = "<input name='UserSex' type='radio' value='0' checked='checked'/>男<input name='UserSex'type='radio' value='1'/>女";
            }
            return strSex;
        }
        #endregion
        private string bindForeignWork(string value)
        {
            string strSex = string.Empty;
            // Only the exact string "0" checks the "none" radio. Any other value, including an
            // empty string, checks the "yes" radio (value 1).
            if (string.Equals(value, "0"))
            {
                strSex = "<input name='foreignWork' type='radio' value='0' checked='checked'/>无<input name='foreignWork'type='radio' value='1'/>有";
            }
            else
            {
                strSex = "<input name='foreignWork' type='radio' value='0'/>无<input name='foreignWork'type='radio' value='1' checked='checked'/>有";
            }
            return strSex;
        }

        /// <summary>
        /// 获取照片路径
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        private string GetPhoto(string user_ID)
        {
            // Returns the stored photo path only when a photo record exists (P_ID not 0) and
            // P_IsOpen is 1. Otherwise it returns the default image path.
            zp_PhotoBiz pb = new zp_PhotoBiz();
            zp_Photo photo = new zp_Photo();
            photo = pb.GetPhoto(user_ID);
            if (photo.P_ID != 0 && photo.P_IsOpen == 1)
            {
                return photo.P_UserPhotoPath;
            }
            return "/image/PersonPhoto.gif";
        }

        #region 绑定地区
        private string[] bindArea(string[] citys)
        {
            zp_Biz.BasicTableBiz cb = zp_Biz.BasicTableBiz.Instance;
            // Each of the three lists begins with an empty-value placeholder, so a level with no
            // stored choice shows the prompt and submits an empty value.
            string option1 = "<option value=''>＝请选择＝</option>";
            string option2 = "<option value=''>＝请选择＝</option>";
            string option3 = "<option value=''>＝请选择＝</option>";
            // The top level comes from GetCityChild("-1"). The row whose city_ID equals citys[0]
            // is marked selected.
            DataTable dt = cb.GetCityChild("-1").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["city_ID"].ToString() == citys[0])
                {
                    option1 += "<option value='" + dr["city_ID"].ToString() + "' selected='selected'>" + dr["city_Name"].ToString() + "</option>";
                }
                else
                {
                    option1 += "<option value='" + dr["city_ID"].ToString() + "'>" + dr["city_Name"].ToString() + "</option>";
                }

            }
            dt.Dispose();
            // The lower levels are filled only when a province id is stored. Otherwise the city
            // and district lists stay as the placeholder alone.
            if (!string.IsNullOrEmpty(citys[0]))
            {
                // GetCityCTE(citys[0]) returns the rows below the province in one table. City rows
                // are picked with ParentID equal to the province id, and district rows with
                // ParentID equal to the city id. For citys {"10","101",""}, the children of 10 are
                // listed with 101 selected, and the children of 101 are listed with none selected.
                dt = cb.GetCityCTE(citys[0]).Tables[0];
                foreach (DataRow dr in dt.Select("ParentID=" + citys[0]))
                {
                    if (dr["city_ID"].ToString() == citys[1])
                    {
                        option2 += "<option value='" + dr["city_ID"].ToString() + "' selected='selected'>" + dr["city_Name"].ToString() + "</option>";
                    }
                    else
                    {
                        option2 += "<option value='" + dr["city_ID"].ToString() + "'>" + dr["city_Name"].ToString() + "</option>";
                    }

                }
                // The district list is filled only when a city id is stored. It reuses the same
                // table, so no second query is made.
                if (!string.IsNullOrEmpty(citys[1]))
                {
                    foreach (DataRow dr in dt.Select("ParentID=" + citys[1]))
                    {
                        if (dr["city_ID"].ToString() == citys[2])
                        {
                            option3 += "<option value='" + dr["city_ID"].ToString() + "' selected='selected'>" + dr["city_Name"].ToString() + "</option>";
                        }
                        else
                        {
                            option3 += "<option value='" + dr["city_ID"].ToString() + "'>" + dr["city_Name"].ToString() + "</option>";
                        }

                    }
                }
                dt.Dispose();
            }

            // Always returns three strings, in the order province, city and district. GetBaseInfo
            // places them in its three area selects by index.
            return new string[3] { option1, option2, option3 };
        }
        #endregion

        /// <summary>
        /// Returns false, so the ASP.NET runtime does not reuse this handler instance for another
        /// request.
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
