/*
 * Builds the resume editing page for a signed-in job seeker. Each request first checks the login
 * cookie and reads the user id. On the first load it checks that the user may see the resume named
 * in the query string, then fills labels and the public html and text string fields from the
 * zp_Biz business classes. The resume name, photo and basic profile are always loaded. The job
 * intent, language, education and work sections load only when a ResumeID is given. The section
 * fragments are raw HTML strings, each block carrying an edit or save link whose url-Key attribute
 * names the section and, for existing rows, the row id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using zp_Biz;
using zp_Model;
using Job.Common;
namespace Job.Personal
{
    public class Personal_Edit : System.Web.UI.Page
    {
        /// <summary>
        /// Receives the ResumeID query value on first load so the id travels with the posted form;
        /// it stays empty when no id was given.
        /// </summary>
        protected HtmlInputHidden ResumeId;
        protected Image img_Photo;
        protected Label labName;
        protected Label labSex;
        protected Label labBirthday;
        protected Label labHeight;
        protected Label labCountry;
        protected Label labEthnic;
        protected Label labMarriage;
        protected Label labIdcardType;
        protected Label labIdcardCode;
        protected Label labAccountArea;
        protected Label labCurrentArea;
        protected Label labPoliticalFace;
        protected Label labGraduationTime;
        protected Label labEducation;
        protected Label labMobilehones;
        protected Label labTelephone;
        protected Label labAddressInfo;
        protected Label labPostCode;
        protected Label ResCurTrade;
        protected Label ResCurJob;
        protected Label ResJobLev;
        protected Label ResWorkTime;
        protected Label ResCurMoy;
        protected Label ResForWork;
        protected Label ResWillTrade;
        protected Label ResWillJob;
        protected Label ResJobNat;
        protected Label ResArea;
        protected Label ResWillMoy;
        protected Label ResDaoGang;
        protected Label labGoalScore;
        protected Label labGoalName;
        protected Label labResSkill;

        /// <summary>
        /// HTML fragments for the language, education and work sections. Each starts empty and its
        /// loader appends one block per row.
        /// </summary>
        public string htmlLanguage = string.Empty;
        public string htmlEducation = string.Empty;
        public string htmlWork = string.Empty;
        /// <summary>
        /// Current user id, read from the UserID key on every request and used for the ownership
        /// check, the photo and the basic profile.
        /// </summary>
        public string uid = string.Empty;
        /// <summary>
        /// Resume name as a ready-made header with its edit or save link, alongside the same name
        /// as plain text.
        /// </summary>
        public string htmlResumeName = string.Empty;
        public string textResumeName = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A true result from the cookie check sends the user to the login page;
            // Response.Redirect ends the response, so nothing below runs for that request.
            if (ValidatorPage.ValidatePersonalCook("UserID"))
            {
                Response.Redirect("Personal_Login.aspx");
            }
            uid = SoftClass.Instance.GetByKey("UserID");
            // Data is loaded only on the first request. The public string fields are not kept
            // across requests, so on postback they stay empty.
            if (!IsPostBack)
            {
                string rid = Request.QueryString["ResumeID"];
                if (!string.IsNullOrEmpty(rid))
                {
                    // ValidateID receives the user and resume ids; a true result redirects to the
                    // error page before any resume data is read.
                    if (ValidatorPage.ValidateID(uid, rid))
                    {
                        Response.Redirect("Personal_Error.aspx");
                    }
                    ResumeId.Value = rid;
                    // These four section loaders run only when a resume id is present, so a page
                    // without one has empty intent, language, education and work sections.
                    GetJobStatus(rid);
                    GetLanguage(rid);
                    GetEducationByResID(rid);
                    GetResJobExpByResID(rid);
                }
                // Runs with or without an id; an empty id yields the default name and a save link
                // instead of a database lookup.
                GetResumeInfo(rid);
                GetPhoto(uid);
                Select_UserBasicInfo(uid);
            }
        }

        /// <summary>
        /// Picks the photo URL. A P_ID of 0 means no photo record, and a P_IsOpen other than 1
        /// hides the stored photo; both cases fall back to the default image.
        /// </summary>
        private void GetPhoto(string user_ID)
        {
            zp_PhotoBiz pBiz = new zp_PhotoBiz();
            zp_Photo pType = new zp_Photo();
            pType = pBiz.GetPhoto(user_ID);
            if (pType.P_ID != 0)
            {
                if (pType.P_IsOpen == 1)
                {
                    string strimage = pType.P_UserPhotoPath;
                    img_Photo.ImageUrl = strimage;
                }
                else
                {
                    img_Photo.ImageUrl = "/image/PersonPhoto.gif";
                }
            }
            else
            {
                img_Photo.ImageUrl = "/image/PersonPhoto.gif";
            }
        }

        /// <summary>
        /// 获取简历信息
        /// </summary>
        private void GetResumeInfo(string rid)
        {
            // With no resume yet, render a text input preset to a default name and a save link
            // carrying url-key resumeName.
            if (string.IsNullOrEmpty(rid))
            {
                htmlResumeName = "<div class='delete_special'><a href='javascript:void(0)' class='itemsave btn2' url-key='resumeName'><span>保存</span></a></div><h3><input name='txtResumeName' class='text1 filed'  type='text' value='我的简历1'/></h3>";
                textResumeName = "我的简历1";
            }
            else
            {
                zp_ResumeBiz rBiz = new zp_ResumeBiz();
                DataSet ds = rBiz.GetResumeInfo(rid);
                // Reads row 0 directly, so the lookup must return a row for this id. The name is
                // HTML-encoded in the header but kept unencoded in textResumeName.
                htmlResumeName = "<div class='delete_special'><a href='javascript:void(0)' class='itemedit btn2' url-key='resumeName'><span>编辑</span></a></div><h3>" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["res_Name"].ToString()) + "</h3>";
                textResumeName = ds.Tables[0].Rows[0]["res_Name"].ToString();
            }
        }

        /// <summary>
        /// 个人基本信息
        /// </summary>
        private void Select_UserBasicInfo(string uid)
        {
            zp_UserBasicInfoBiz uBiz = new zp_UserBasicInfoBiz();
            zp_UserBasicInfo uType = uBiz.Select_UserBasicInfo(uid);
            // The name is set even when no profile row exists; every other label is filled only
            // when Ub_ID is non-zero.
            labName.Text = HttpUtility.HtmlEncode(uType.Ub_Name);
            if (uType.Ub_ID != 0)
            {
                // Sex 0 shows as male, and any other value shows as female.
                labSex.Text = uType.Ub_Sex == 0 ? "男" : "女";
                labBirthday.Text = uType.Ub_Birthday.ToString("yyyy-MM-dd");
                // Political status, ethnicity, ID card type and education level are shown by
                // looking up their names from the stored ids.
                string pid = uBiz.GetPoliticalByID(uType.Pol_ID);
                labPoliticalFace.Text = pid;
                zp_BasicTableBiz bBiz = zp_BasicTableBiz.Instance;
                labEducation.Text = bBiz.GetQuaName(uType.Qua_ID);
                labGraduationTime.Text = uType.Ub_GraduationTime;
                labHeight.Text = HttpUtility.HtmlEncode(uType.Ub_Hight);
                labCountry.Text = HttpUtility.HtmlEncode(uType.Ub_Contry);
                labEthnic.Text = uBiz.GetMinZuByID(uType.Mz_ID);
                // Marriage states 0 to 3 map to undisclosed, married, unmarried and divorced; any
                // other value leaves the label empty.
                string strmarry = string.Empty;
                if (uType.Ub_MarryState == 0)
                {
                    strmarry = "保密";
                }
                if (uType.Ub_MarryState == 1)
                {
                    strmarry = "已婚";
                }
                if (uType.Ub_MarryState == 2)
                {
                    strmarry = "未婚";
                }
                if (uType.Ub_MarryState == 3)
                {
                    strmarry = "离异";
                }
                labMarriage.Text = strmarry;
                labIdcardType.Text = uBiz.GetCardTypeById(uType.Cer_ID);
                labIdcardCode.Text = HttpUtility.HtmlEncode(uType.Ub_Certificate);
                // A city code of 0 means no city was chosen, so the label stays empty instead of
                // being looked up.
                if (uType.City_CodeHK != 0)
                {
                    labAccountArea.Text = uBiz.GetCityName(uType.City_CodeHK.ToString());
                }
                if (uType.City_CodeJZ != 0)
                {
                    labCurrentArea.Text = uBiz.GetCityName(uType.City_CodeJZ.ToString());
                }

                labMobilehones.Text = HttpUtility.HtmlEncode(uType.Ub_ContactNumber1);
                labTelephone.Text = HttpUtility.HtmlEncode(uType.Ub_ContactNumber2);
                labAddressInfo.Text = HttpUtility.HtmlEncode(uType.Ub_Address);

                labPostCode.Text = HttpUtility.HtmlEncode(uType.Ub_Postcode);
            }

        }

        /// <summary>
        /// 求职意愿
        /// </summary>
        private void GetJobStatus(string rid)
        {
            // Lookup helper for trade, job sort, level, work time, job nature and arrival-time
            // names; each call takes the key column name and the id.
            BasicTableBiz bBiz = BasicTableBiz.Instance;
            zp_ResumeBiz rBiz = new zp_ResumeBiz();
            DataSet ds = rBiz.GetResumeInfo(rid);
            // Every value comes from row 0 of the ResumeInfo table as a string, so the tests below
            // compare text such as "1", "0" and "0.00".
            string trade_id = ds.Tables["ResumeInfo"].Rows[0]["trade_ID"].ToString();
            string sort_id = ds.Tables["ResumeInfo"].Rows[0]["Sort_ID"].ToString();
            string jl_id = ds.Tables["ResumeInfo"].Rows[0]["jl_ID"].ToString();
            string wt_id = ds.Tables["ResumeInfo"].Rows[0]["workTime_ID"].ToString();
            string jw_CurrentMoney = ds.Tables["ResumeInfo"].Rows[0]["jw_CurrentMoney"].ToString();
            string jn_id = ds.Tables["ResumeInfo"].Rows[0]["jn_ID"].ToString();
            string jw_WillMoney = ds.Tables["ResumeInfo"].Rows[0]["jw_WillMoney"].ToString();
            string dg_id = ds.Tables["ResumeInfo"].Rows[0]["jw_DaoGang"].ToString();

            // A trade_ID of "1" skips the whole job-intent block, leaving those labels empty. Each
            // lookup inside reads Rows[0] of its named table, so every id must match a row.
            if (!"1".Equals(trade_id))
            {
                ResCurTrade.Text = bBiz.GetTradeByTradeID("trade_ID", trade_id).Tables["zp_Trade"].Rows[0]["trade_Name"].ToString();
                ResCurJob.Text = bBiz.GetJobSortBySortID("Sort_ID", sort_id).Tables["zp_JobSort"].Rows[0]["sort_Name"].ToString();
                ResJobLev.Text = bBiz.GetJobLevelByJLID("jl_ID", jl_id).Tables["zp_JobLevel"].Rows[0]["jl_Name"].ToString();
                ResWorkTime.Text = bBiz.GeWorkTimeByID("wt_ID", wt_id).Tables["zp_WorkTime"].Rows[0]["wt_Name"].ToString();
                // An amount stored as 0.00 is shown as blank; any other text, such as 5000.00, is
                // shown unchanged.
                ResCurMoy.Text = jw_CurrentMoney == "0.00" ? "" : jw_CurrentMoney;
                // A foreign-work value of "0" shows as none, and any other value shows as yes.
                ResForWork.Text = ds.Tables["ResumeInfo"].Rows[0]["jw_ForeignWork"].ToString() == "0" ? "没有" : "有";
                ResJobNat.Text = bBiz.GetJobNatureByID("jn_ID", jn_id).Tables["zp_JobNature"].Rows[0]["jn_Name"].ToString();
                ResArea.Text = ds.Tables["ResumeInfo"].Rows[0]["jw_CityName"].ToString();
                ResWillTrade.Text = ds.Tables["ResumeInfo"].Rows[0]["Jw_Trade"].ToString();
                ResWillJob.Text = ds.Tables["ResumeInfo"].Rows[0]["jw_JobSort"].ToString();
                ResWillMoy.Text = jw_WillMoney == "0.00" ? "" : jw_WillMoney;
                ResDaoGang.Text = bBiz.GetDaoGangByID("dg_ID", dg_id).Tables["zp_DaoGang"].Rows[0]["dg_DaoGang"].ToString();
            }
            // Goal score, goal name and skills are filled even when the intent block was skipped.
            labGoalScore.Text = HttpUtility.HtmlEncode(ds.Tables["ResumeInfo"].Rows[0]["res_GoalScore"].ToString());
            labGoalName.Text = HttpUtility.HtmlEncode(ds.Tables["ResumeInfo"].Rows[0]["res_GoalName"].ToString());
            labResSkill.Text = HttpUtility.HtmlEncode(ds.Tables["ResumeInfo"].Rows[0]["res_Skill"].ToString());
            ds.Tables["ResumeInfo"].Dispose();
        }

        /// <summary>
        /// 语言能力
        /// </summary>
        private void GetLanguage(string rid)
        {
            zp_ResumeLanguageBiz rlBiz = new zp_ResumeLanguageBiz();
            DataTable dt = rlBiz.GetResLanByResID(rid).Tables["zp_ResumeLanguage"];
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Appends one display block per language row. Its edit link is keyed
                    // language-<rl_ID>, for example language-7 for row id 7.
                    htmlLanguage += "<div class='edit_content'>\r\n                    <div class='delete_special'><a href='javascript:void(0)' class='btn2 itemedit' url-Key='language-" + dr["rl_ID"].ToString() + "'><span>编辑</span></a></div>\r\n                        <ul>\r\n                        <li class='both'><span>语种名称：</span>" + dr["lan_Name"].ToString() + "<div class='clear'></div></li>\r\n                        <li class='both'><span>掌握程度：</span>" + dr["lq_Name"].ToString() + "<div class='clear'></div></li>\r\n                        </ul>\r\n                    </div>";
                }
            }
        }

        /// <summary>
        /// 教育经历
        /// </summary>
        private void GetEducationByResID(string rid)
        {
            zp_EducationBiz eduBiz = new zp_EducationBiz();
            DataTable dt = eduBiz.GetEducationByResID(rid).Tables["zp_Education"];
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each education row becomes a display block with edit key education-<edu_ID>.
                    // School name, school address and major name pass through HtmlEncode.
                    htmlEducation += "<div class='edit_content'>\r\n                  <div class='delete_special'><a href='javascript:void(0)' class='btn2 itemedit' url-Key='education-" + dr["edu_ID"] + "'><span>编辑</span></a></div>\r\n                    <ul>\r\n                      <li class='both'><span>开始时间：</span>" + dr["edu_BeginTime"] + "<div class='clear'></div></li>\r\n                      <li class='both'><span>截止时间：</span>" + dr["edu_EndTime"] + "<div class='clear'></div></li>\r\n                      <li class='both'><span>学校名称：</span>" + HttpUtility.HtmlEncode(dr["edu_School"].ToString()) + "<div class='clear'></div></li>\r\n                      <li class='both'><span>学校所在地：</span>" + HttpUtility.HtmlEncode(dr["edu_SchoolAddress"].ToString()) + "<div class='clear'></div></li>\r\n                      <li class='both'><span>专业类别：</span>" + dr["pro_Name"] + "<div class='clear'></div></li>\r\n                      <li class='both'><span>专业名称：</span>" + HttpUtility.HtmlEncode(dr["edu_ProName"].ToString()) + "<div class='clear'></div></li>\r\n                      <li class='both'><span>学历：</span>" + dr["qua_Name"] + "<div class='clear'></div></li>\r\n                      <li class='both'><span>专业描述：</span>" + dr["edu_ProRemark"] + "<div class='clear'></div></li>\r\n                    </ul>\r\n                  </div>";
                }
            }
            else
            {
                // With no education rows, an empty entry form is built instead. Its major-type and
                // degree selects are filled from the professional and qualification tables through
                // bindList.
                BasicTableBiz bt = BasicTableBiz.Instance;
                DataTable dt1 = bt.GetProfessional().Tables["zp_Professional"];
                DataTable dt2 = bt.GetQualification().Tables["zp_Qualification"];



                // Starred fields are marked required, the two date inputs open WdatePicker on
                // focus, and the save link is keyed addeducationsave.
                this.htmlEducation = "<div class='edit_content'>\r\n                  <div class='delete_special'><a href='javascript:void(0)' class='btn2 itemsave' url-Key='addeducationsave'><span>保存</span></a></div>\r\n                    <ul>\r\n                      <li class='both'><span><strong class='required'>*</strong>开始时间：</span><input name='eduBeginTime' type='text' class='Wdate text1' onFocus='WdatePicker({isShowClear:true,readOnly:true})'/><div class='clear'></div></li>\r\n                      <li class='both'><span><strong class='required'>*</strong>截止时间：</span><input name='eduEndTime' type='text' class='Wdate text1' onFocus='WdatePicker({isShowClear:true,readOnly:true})'/><div class='clear'></div></li>\r\n                      <li class='both'><span><strong class='required'>*</strong>学校名称：</span><input name='eduSchoolName' class='text1 filed' type='text'/><div class='clear'></div></li>\r\n                      <li class='both'><span>学校所在地：</span><input name='eduSchoolAddress' class='text1 filed'  type='text'/><div class='clear'></div></li>\r\n                      <li class='both'><span><strong class='required'>*</strong>专业类别：</span><select name='eduProfessionalType'>" + this.bindList(dt1, "pro_ID", "pro_Name") + "</select><div class='clear'></div></li>\r\n                      <li class='both'><span><strong class='required'>*</strong>专业名称：</span><input name='eduProfessionalName'  class='text1 filed'  type='text'/><div class='clear'></div></li>\r\n                      <li class='both'><span>学历：</span><select name='eduQua'>" + this.bindList(dt2, "qua_ID", "qua_Name") + "</select><div class='clear'></div></li>\r\n                      <li class='both'><span>专业描述：</span><textarea name='eduProDes' style='width:400px;height:80px;' class='text2 filed' ></textarea><div class='clear'></div></li>\r\n                    </ul>\r\n                  </div>";
            }
        }

        /// <summary>
        /// 工作经历
        /// </summary>
        private void GetResJobExpByResID(string rid)
        {
            zp_ResumeJobExperienceBiz rjeBiz = new zp_ResumeJobExperienceBiz();
            DataTable dt = rjeBiz.GetResJobExpByResID(rid).Tables["zp_ResumeJobExperience"];
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // One display block per work row, with edit key work-<exp_ID>. With no rows
                    // htmlWork stays empty; unlike education, there is no fallback form.
                    htmlWork += "<div class='edit_content'>\r\n                      <div class='delete_special'><a href='javascript:void(0)' class='btn2 itemedit' url-Key='work-" + dr["exp_ID"] + "'><span>编辑</span></a></div>\r\n                        <ul>\r\n                          <li class='both'><span>开始日期：</span>" + dr["exp_BeginTime"] + "<div class='clear'></div></li>\r\n                          <li class='both'><span>截止日期：</span>" + dr["exp_EndTime"] + "<div class='clear'></div></li>\r\n                          <li class='both'><span>公司名称：</span>" + HttpUtility.HtmlEncode(dr["exp_CompanyName"].ToString()) + "<div class='clear'></div></li>\r\n                          <li class='both'><span>所属行业：</span>" + dr["trade_Name"] + "<div class='clear'></div></li>\r\n                          <li class='both'><span>公司性质：</span>" + dr["pro_Name"] + "<div class='clear'></div></li>\r\n                          <li class='both'><span>公司规模：</span>" + dr["size_Name"] + "<div class='clear'></div></li>\r\n                          <li class='both'><span>工作地点：</span>" + HttpUtility.HtmlEncode(dr["exp_CompanyAddress"].ToString()) + "<div class='clear'></div></li>\r\n                          <li class='both'><span>所在部门：</span>" + HttpUtility.HtmlEncode(dr["exp_Part"].ToString()) + "<div class='clear'></div></li>\r\n                          <li class='both'><span>职位名称：</span>" + HttpUtility.HtmlEncode(dr["Exp_Job"].ToString()) + "<div class='clear'></div></li>\r\n                          <li class='both'><span>工作描述：</span>" + dr["Exp_Des"] + "<div class='clear'></div></li>\r\n                          <li class='both'><span>离职原因：</span>" + dr["Exp_Reason"] + "<div class='clear'></div></li>\r\n                        </ul>\r\n                      </div>";
                }
            }
        }
        /// <summary>
        /// Builds option tags from the id and name columns of each row, in table order. An empty
        /// table yields an empty string, so the select gets no options.
        /// </summary>
        private string bindList(DataTable dt, string id, string name)
        {
            string html = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                html += "<option value='" + dr[id].ToString() + "'>" + dr[name].ToString() + "</option>";
            }
            return html;
        }
    }
}
