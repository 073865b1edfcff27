/*
 * Builds an exported resume as a Word download. Page_Load takes a resume id from the request, then
 * runs a fixed sequence of loaders. These fill the page's labels and literal and build three HTML
 * fragment strings from the zp_Biz data layer. GetUserID must run first because the basic-info,
 * photo and contact loaders read the user_ID it stores, and GetResume replaces the timestamp file
 * name with the resume name. GetFile then renders the whole page into a string, checks the session
 * user's type and permissions, and writes either that markup or a short message before ending the
 * response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using zp_Biz;
using zp_Model;
using Job.Common;

namespace Job.Personal
{
    public class ExportResume : System.Web.UI.Page
    {
        /// <summary>
        /// Server controls filled by the loaders below; each label receives text from one resume or
        /// user field, most of them passed through HtmlEncode first.
        /// </summary>
        protected HtmlForm form1;
        protected Literal LitTop;
        protected Label labName;
        protected Label labSet;
        protected Label labBirthday;
        protected Label labhunyi;
        protected ImageButton img_Photo;
        protected Label labguoji;
        protected Label labminzhu;
        protected Label labshengao;
        protected Label labzhengzhe;
        protected Label labjiayu;
        protected Label labbiye;
        protected Label labhuji;
        protected Label labjuzhu;
        protected Label jobhangyie;
        protected Label jobzhiyie;
        protected Label jobjibie;
        protected Label jobyear;
        protected Label jobxinshui;
        protected Label jobjinli;
        protected Label jobxingzhe;
        protected Label jobdiqu;
        protected Label jobwanghangyie;
        protected Label jobwangzhiyie;
        protected Label jobwangxinshui;
        protected Label jobdaoshijian;
        protected Label labzwpj;
        protected Label labzymb;
        protected Label labjileng;
        protected Label labPhone;
        protected Label labEmail;
        protected Label labTal;
        protected Label labCode;
        protected Label labAddress;

        /// <summary>
        /// HTML fragments appended by GetEducation, GetJobExpreience and GetResLanguage; each stays
        /// empty when its query returns no rows.
        /// </summary>
        public string strEdu = string.Empty;
        public string workjy = string.Empty;
        public string strLanguage = string.Empty;

        /// <summary>
        /// Both ids are kept as strings: res_ID comes from the query string in Page_Load and
        /// user_ID is looked up from it by GetUserID.
        /// </summary>
        string user_ID;
        string res_ID;

        //文件名称
        string res_fileName = DateTime.Now.ToString("yyyyMMddHHmmss");

        /// <summary>
        /// The order of calls matters: user_ID must be set before the user-based loaders run, and
        /// GetFile comes last because it renders the already filled page and ends the response, so
        /// nothing is processed after it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first id of a comma-separated list is used; for res_ID=12,15 this takes 12.
            res_ID = Request["res_ID"].Split(',')[0];
            GetUserID();                    //读取简历信息
            GetResume();                    //简历头信息
            GetUserBasicInfo();             //读取个人基本信息
            GetPhoto();                     //读取个人照片
            GetJobWill();
            GetGoal();                      //读取求职目标
            GetEducation();                 //读取教育经历
            GetJobExpreience();             //读取工作经验
            GetResLanguage();               //读取语言技能
            GetLianXi();
            GetFile(this, Response, this.res_fileName);     //导出方法
        }

        /// <summary>
        /// 获取UserID
        /// </summary>
        /// <returns></returns>
        private string GetUserID()
        {
            // Defaults to "0" so that a resume id with no matching row still leaves a value for
            // the later lookups.
            user_ID = "0";
            // The id is sent as a command parameter rather than joined into the SQL text.
            string strSqlCode = "select user_ID from [zp_Resume] where res_ID=@res_ID";
            SqlConnection conn = new SqlConnection(Config.GetConnectionString());
            conn.Open();
            SqlCommand comm = new SqlCommand(strSqlCode, conn);
            comm.Parameters.AddWithValue("@res_ID", this.res_ID);
            SqlDataReader reader = comm.ExecuteReader();

            // At most one row is read; if several rows matched, only the first user_ID is kept.
            if (reader.Read())
            {
                user_ID = reader["user_ID"].ToString();
            }
            reader.Close();
            reader.Dispose();
            comm.Dispose();
            conn.Close();
            conn.Dispose();

            return user_ID;
        }
        #region  简历头部信息
        private void GetResume()
        {

            // Any failure in this block, such as a resume id with no ResumeInfo row, sends the
            // browser to the error page instead of building the header.
            try
            {
                zp_ResumeBiz resumeBiz = new zp_ResumeBiz();
                DataSet ds = resumeBiz.GetResumeInfo(this.res_ID);
                string webtitle = ds.Tables["ResumeInfo"].Rows[0]["Jw_JobSort"].ToString();

                // The resume name is HTML-encoded, while the edit time is inserted in its default
                // string form.
                string strtop = "<div class=\"xinxi\">简历名称：" + HttpUtility.HtmlEncode(ds.Tables["ResumeInfo"].Rows[0]["res_Name"].ToString()) + "</div>" +
                            "<div class=\"xinxi\">更新日期：" + ds.Tables["ResumeInfo"].Rows[0]["res_EditTime"].ToString() + "</div> ";
                // Replaces the timestamp default so the downloaded file is named after the resume;
                // GetFile adds the .doc extension.
                res_fileName = ds.Tables["ResumeInfo"].Rows[0]["res_Name"].ToString();
                ds.Tables["ResumeInfo"].Dispose();

                // An empty job sort still emits an empty div, so the header keeps the same number
                // of blocks.
                if (string.IsNullOrEmpty(webtitle))
                {
                    strtop += "<div class=\"xinxi\"></div>";
                }
                else
                {
                    strtop += "<div class=\"xinxi\">" + HttpUtility.HtmlEncode(webtitle) + "</div>";
                }
                this.LitTop.Text = strtop;

            }
            catch (Exception)
            {
                Response.Redirect("/Error.aspx?id=1");
            }
        }
        #endregion
        #region 基本信息
        private void GetUserBasicInfo()
        {
            zp_BasicTableBiz biz = zp_BasicTableBiz.Instance;
            zp_UserBiz userBiz = new zp_UserBiz();
            zp_UserBasicInfoBiz ubiz = new zp_UserBasicInfoBiz();
            zp_UserBasicInfo userbInfo = new zp_UserBasicInfo();
            // The fields below are only shown when the returned model carries a non-zero User_ID.
            userbInfo = ubiz.Select_UserBasicInfo(user_ID);
            if (userbInfo.User_ID != 0)
            {
                labName.Text = HttpUtility.HtmlEncode(userbInfo.Ub_Name);
                // Sex 0 shows 男 and any other value shows 女.
                labSet.Text = userbInfo.Ub_Sex == 0 ? "男" : "女";
                labBirthday.Text = userbInfo.Ub_BirthdayStr.ToString();

                //婚否
                string hun = string.Empty;
                // Marriage states 0 to 3 map to 保密, 已婚, 未婚 and 离异; any other value leaves the
                // label empty.
                if (userbInfo.Ub_MarryState == 0)
                {
                    hun = "保密";
                }
                if (userbInfo.Ub_MarryState == 1)
                {
                    hun = "已婚";
                }
                if (userbInfo.Ub_MarryState == 2)
                {
                    hun = "未婚";
                }
                if (userbInfo.Ub_MarryState == 3)
                {
                    hun = "离异";
                }
                labhunyi.Text = hun;
                labguoji.Text = HttpUtility.HtmlEncode(userbInfo.Ub_Contry);
                // Ethnicity and political status are looked up by id and shown as returned,
                // without encoding.
                string mz = ubiz.GetMinZuByID(userbInfo.Mz_ID);
                labminzhu.Text = mz;
                labshengao.Text = HttpUtility.HtmlEncode(userbInfo.Ub_Hight);
                string polString = ubiz.GetPoliticalByID(userbInfo.Pol_ID);
                labzhengzhe.Text = polString;
                labjiayu.Text = biz.GetQuaName(userbInfo.Qua_ID);
                // An empty graduation time shows nothing; otherwise the stored text is parsed and
                // reformatted as yyyy-MM-dd, so text DateTime.Parse cannot read throws here.
                labbiye.Text = string.IsNullOrEmpty(userbInfo.Ub_GraduationTime) ? "" : DateTime.Parse(userbInfo.Ub_GraduationTime).ToString("yyyy-MM-dd");

                // The household city code is resolved twice: once for its Province_Code, which
                // gives the province name, and once for city_Name. The two names are joined with
                // no separator, province first.
                string hjcity = biz.GetProvinceByProCode(biz.GetCityByCityCode(userbInfo.City_CodeHK).Tables["zp_City"].Rows[0]["Province_Code"].ToString()) + biz.GetCityByCityCode(userbInfo.City_CodeHK).Tables["zp_City"].Rows[0]["city_Name"].ToString();
                labhuji.Text = hjcity;
                // The same province-plus-city lookup, applied to the city of residence through
                // City_CodeJZ.
                string jzcity = biz.GetProvinceByProCode(biz.GetCityByCityCode(userbInfo.City_CodeJZ).Tables["zp_City"].Rows[0]["Province_Code"].ToString()) + biz.GetCityByCityCode(userbInfo.City_CodeJZ).Tables["zp_City"].Rows[0]["city_Name"].ToString();
                labjuzhu.Text = jzcity;
            }

        }
        #endregion
        #region 读取个人相片
        public void GetPhoto()
        {
            zp_PhotoBiz bll = new zp_PhotoBiz();
            zp_Photo photo = new zp_Photo();
            // Three cases: a stored photo marked open (P_IsOpen 1) shows its own path, while a
            // closed photo or no photo record (P_ID 0) falls back to the default image.
            photo = bll.GetPhoto(user_ID);
            if (photo.P_ID != 0)
            {
                if (photo.P_IsOpen == 1)
                {
                    img_Photo.ImageUrl = "http://" + zp_Biz.Bzp_Config.Instance.GetModelCache().WebHttp + photo.P_UserPhotoPath;
                }
                else
                {
                    img_Photo.ImageUrl = "http://" + zp_Biz.Bzp_Config.Instance.GetModelCache().WebHttp + "/image/PersonPhoto.gif";
                }
            }
            else
            {
                img_Photo.ImageUrl = "http://" + zp_Biz.Bzp_Config.Instance.GetModelCache().WebHttp + "/image/PersonPhoto.gif";
            }

        }
        #endregion
        #region 求职信息
        /// <summary>
        /// 读取求职信息
        /// </summary>
        private void GetJobWill()
        {
            zp_ResumeBiz biz = new zp_ResumeBiz();
            DataSet ds = new DataSet();
            // Fetches ResumeInfo again rather than reusing the data set GetResume loaded.
            ds = biz.GetResumeInfo(res_ID);
            string tradeiArr = ds.Tables["ResumeInfo"].Rows[0]["trade_ID"].ToString();
            // A trade_ID of exactly "1" skips every job-intention label, leaving them blank; the
            // skill text below is read in either case.
            if (!tradeiArr.Equals("1"))
            {
                BasicTableBiz tbiz = BasicTableBiz.Instance;
                string zhiyeID = ds.Tables["ResumeInfo"].Rows[0]["Sort_ID"].ToString();
                string jiebieID = ds.Tables["ResumeInfo"].Rows[0]["jl_ID"].ToString();
                string gongzuoID = ds.Tables["ResumeInfo"].Rows[0]["workTime_ID"].ToString();
                string xinshui = ds.Tables["ResumeInfo"].Rows[0]["jw_CurrentMoney"].ToString();
                string xingzheID = ds.Tables["ResumeInfo"].Rows[0]["jn_ID"].ToString();
                string wangxinshui = ds.Tables["ResumeInfo"].Rows[0]["jw_WillMoney"].ToString();
                string daogangID = ds.Tables["ResumeInfo"].Rows[0]["jw_DaoGang"].ToString();
                string wangHangye = ds.Tables["ResumeInfo"].Rows[0]["Jw_Trade"].ToString();
                string wangzhiye = ds.Tables["ResumeInfo"].Rows[0]["jw_JobSort"].ToString();
                string workAddress = ds.Tables["ResumeInfo"].Rows[0]["jw_CityName"].ToString();

                // A stored salary of 0.00 is shown blank rather than as zero.
                xinshui = (xinshui == "0.00") ? "" : xinshui;
                wangxinshui = (wangxinshui == "0.00") ? "" : wangxinshui;

                // A jw_ForeignWork of "0" shows 没有; every other value, including an empty one,
                // shows 有.
                string xinjinli = ds.Tables["ResumeInfo"].Rows[0]["jw_ForeignWork"].ToString() == "0" ? "没有" : "有";

                // Each id is resolved through its own lookup table, and the name column of the
                // first returned row is shown; an id with no row makes Rows[0] throw.
                jobhangyie.Text = tbiz.GetTradeByTradeID("trade_ID", tradeiArr).Tables["zp_Trade"].Rows[0]["trade_Name"].ToString();
                jobzhiyie.Text = tbiz.GetJobSortBySortID("Sort_ID", zhiyeID).Tables["zp_JobSort"].Rows[0]["sort_Name"].ToString();
                jobjibie.Text = tbiz.GetJobLevelByJLID("jl_ID", jiebieID).Tables["zp_JobLevel"].Rows[0]["jl_Name"].ToString();
                jobyear.Text = tbiz.GeWorkTimeByID("wt_ID", gongzuoID).Tables["zp_WorkTime"].Rows[0]["wt_Name"].ToString();
                jobxinshui.Text = xinshui;
                jobjinli.Text = xinjinli;
                jobxingzhe.Text = tbiz.GetJobNatureByID("jn_ID", xingzheID).Tables["zp_JobNature"].Rows[0]["jn_Name"].ToString();
                // Free-text wish fields are HTML-encoded; names from the lookup tables above are
                // not.
                jobdiqu.Text = HttpUtility.HtmlEncode(workAddress);
                jobwanghangyie.Text = HttpUtility.HtmlEncode(wangHangye);
                jobwangzhiyie.Text = HttpUtility.HtmlEncode(wangzhiye);
                jobwangxinshui.Text = wangxinshui;
                jobdaoshijian.Text = tbiz.GetDaoGangByID("dg_ID", daogangID).Tables["zp_DaoGang"].Rows[0]["dg_DaoGang"].ToString();
            }
            string jiaoji = ds.Tables["ResumeInfo"].Rows[0]["res_Skill"].ToString();
            ds.Tables["ResumeInfo"].Dispose();
            // The skill label is only set when there is text, so an empty skill keeps the label's
            // existing content.
            if (!string.IsNullOrEmpty(jiaoji))
            {
                this.labjileng.Text = HttpUtility.HtmlEncode(jiaoji);
            }
        }
        /// <summary>
        /// 读取目标
        /// </summary>
        private void GetGoal()
        {
            DataSet ds = new DataSet();
            zp_ResumeBiz resumebiz = new zp_ResumeBiz();
            // Goal score and goal name come from one more ResumeInfo query of their own.
            ds = resumebiz.GetResumeInfo(res_ID);
            string zwpj = ds.Tables["ResumeInfo"].Rows[0]["res_GoalScore"].ToString();
            string zymb = ds.Tables["ResumeInfo"].Rows[0]["res_GoalName"].ToString();
            labzwpj.Text = HttpUtility.HtmlEncode(zwpj);
            labzymb.Text = HttpUtility.HtmlEncode(zymb);
            ds.Tables["ResumeInfo"].Dispose();
        }
        #endregion

        #region 教育经历
        /// <summary>
        /// 教育经历/读取
        /// </summary>
        private void GetEducation()
        {
            zp_EducationBiz biz = new zp_EducationBiz();
            DataSet ds = new DataSet();
            ds = biz.GetEducationByResID(res_ID);
            // One four-row table is appended per education row: school with begin and end time,
            // major and qualification, location and major category, then the major description.
            if (ds.Tables["zp_Education"].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables["zp_Education"].Rows.Count; i++)
                {
                    strEdu += "<table class='table-td' border='0' cellpadding='0' cellspacing='0' style='width:100%; margin-top:3px;'>";
                    strEdu += "<tr class='title-row'>";
                    strEdu += "<td style='border-left: 1px solid #CCCCCC; padding-left:5px;'>学校名称：</td>";
                    strEdu += "<td colspan='3' style='border-right: 1px solid #CCCCCC;'>" + HttpUtility.HtmlEncode(ds.Tables["zp_Education"].Rows[i]["edu_School"].ToString()) + "</strong>(" + HttpUtility.HtmlEncode(ds.Tables["zp_Education"].Rows[i]["edu_BeginTime"].ToString()) + "至" + HttpUtility.HtmlEncode(ds.Tables["zp_Education"].Rows[i]["edu_EndTime"].ToString()) + "）</td>";
                    strEdu += "</tr><tr>";
                    strEdu += "<td style='width:81px;border-left: 1px solid #CCCCCC; padding-left:5px;'>专业名称：</td>";
                    strEdu += "<td style='width:240px;'>" + HttpUtility.HtmlEncode(ds.Tables["zp_Education"].Rows[i]["edu_ProName"].ToString()) + "</td>";
                    strEdu += "<td style='width:81px;'>学历：</td>";
                    strEdu += "<td style='border-right: 1px solid #CCCCCC;'>" + ds.Tables["zp_Education"].Rows[i]["qua_Name"].ToString() + "</td>";
                    strEdu += "</tr><tr>";
                    strEdu += "<td style='border-left: 1px solid #CCCCCC; padding-left:5px;'>所 在 地：</td>";
                    strEdu += "<td>" + HttpUtility.HtmlEncode(ds.Tables["zp_Education"].Rows[i]["edu_SchoolAddress"].ToString()) + "</td>";
                    strEdu += "<td>专业类别：</td>";
                    strEdu += "<td style='border-right: 1px solid #CCCCCC;'>" + ds.Tables["zp_Education"].Rows[i]["pro_Name"].ToString() + "</td>";
                    strEdu += "</tr><tr>";
                    strEdu += "<td style='border-left: 1px solid #CCCCCC; padding-left:5px;'>专业描述：</td>";
                    strEdu += "<td colspan='3' style='border-right: 1px solid #CCCCCC;'>" + HttpUtility.HtmlEncode(ds.Tables["zp_Education"].Rows[i]["edu_ProRemark"].ToString()) + "</td>";
                    strEdu += "</tr></table>";
                }
            }
            ds.Tables["zp_Education"].Dispose();
        }
        #endregion

        #region 工作经验
        /// <summary>
        /// 工作经验/读取
        /// </summary>
        private void GetJobExpreience()
        {
            zp_ResumeJobExperienceBiz biz = new zp_ResumeJobExperienceBiz();
            DataSet ds = new DataSet();
            ds = biz.GetResJobExpByResID(res_ID);
            if (ds.Tables["zp_ResumeJobExperience"].Rows.Count > 0)
            {

                for (int i = 0; i < ds.Tables["zp_ResumeJobExperience"].Rows.Count; i++)
                {
                    // A company nature or size still set to the placeholder 请选择 is shown blank.
                    string propname = ds.Tables["zp_ResumeJobExperience"].Rows[i]["pro_Name"].ToString() == "请选择" ? "" : ds.Tables["zp_ResumeJobExperience"].Rows[i]["pro_Name"].ToString();
                    string sizename = ds.Tables["zp_ResumeJobExperience"].Rows[i]["size_Name"].ToString() == "请选择" ? "" : ds.Tables["zp_ResumeJobExperience"].Rows[i]["size_Name"].ToString();
                    // Each experience becomes its own six-row table, appended to workjy in the
                    // order the query returns them.
                    workjy += "<table class='table-td' border='0' cellpadding='0' cellspacing='0' style='width:100%; margin-top:3px;'>";
                    workjy += "<tr class='title-row'>";
                    workjy += "<td style='border-left: 1px solid #CCCCCC; padding-left:5px;'>公司名称：</td>";
                    workjy += "<td colspan='3' style='border-right: 1px solid #CCCCCC;'>" + HttpUtility.HtmlEncode(ds.Tables["zp_ResumeJobExperience"].Rows[i]["exp_CompanyName"].ToString()) + " ( " + HttpUtility.HtmlEncode(ds.Tables["zp_ResumeJobExperience"].Rows[i]["exp_BeginTime"].ToString()) + "至" + HttpUtility.HtmlEncode(ds.Tables["zp_ResumeJobExperience"].Rows[i]["exp_EndTime"].ToString()) + "）</td>";
                    workjy += "</tr><tr>";
                    workjy += "<td style='width:81px;border-left: 1px solid #CCCCCC; padding-left:5px;'>所属行业：</td>";
                    workjy += "<td style='width:240px;'>" + ds.Tables["zp_ResumeJobExperience"].Rows[i]["trade_Name"].ToString() + "</td>";
                    workjy += "<td style='width:81px;'>公司性质：</td>";
                    workjy += "<td style='border-right: 1px solid #CCCCCC;'>" + propname + "</td>";
                    workjy += "</tr> <tr>";
                    workjy += "<td style='border-left: 1px solid #CCCCCC; padding-left:5px;'>公司规模：</td>";
                    workjy += "<td>" + sizename + "</td>";
                    workjy += "<td>工作地点：</td>";
                    workjy += "<td style='border-right: 1px solid #CCCCCC;'>" + HttpUtility.HtmlEncode(ds.Tables["zp_ResumeJobExperience"].Rows[i]["exp_CompanyAddress"].ToString()) + "</td>";
                    workjy += "</tr> <tr>";
                    workjy += "<td style='border-left: 1px solid #CCCCCC; padding-left:5px;'>职位名称：</td>";
                    workjy += "<td>" + HttpUtility.HtmlEncode(ds.Tables["zp_ResumeJobExperience"].Rows[i]["exp_Job"].ToString()) + "</td>";
                    workjy += "<td>所在部门：</td>";
                    workjy += "<td style='border-right: 1px solid #CCCCCC;'>" + HttpUtility.HtmlEncode(ds.Tables["zp_ResumeJobExperience"].Rows[i]["exp_Part"].ToString()) + "</td>";
                    workjy += "</tr><tr>";
                    workjy += "<td style='border-left: 1px solid #CCCCCC; padding-left:5px;'>离职原因：</td>";
                    workjy += "<td colspan='3' style='border-right: 1px solid #CCCCCC;'>" + HttpUtility.HtmlEncode(ds.Tables["zp_ResumeJobExperience"].Rows[i]["exp_Reason"].ToString()) + "</td>";
                    workjy += "</tr><tr>";
                    workjy += "<td style='border-left: 1px solid #CCCCCC; padding-left:5px;'>工作描述：</td>";
                    workjy += "<td colspan='3' style='border-right: 1px solid #CCCCCC;'>" + HttpUtility.HtmlEncode(ds.Tables["zp_ResumeJobExperience"].Rows[i]["exp_Des"].ToString()) + "</td>";
                    workjy += "</tr></table>";
                }

            }
            ds.Tables["zp_ResumeJobExperience"].Dispose();
        }
        #endregion
        #region 语言技能
        /// <summary>
        /// 语言能力/读取
        /// </summary>
        private void GetResLanguage()
        {
            zp_ResumeLanguageBiz biz = new zp_ResumeLanguageBiz();
            DataSet ds = new DataSet();
            ds = biz.GetResLanByResID(res_ID);
            if (ds.Tables["zp_ResumeLanguage"].Rows.Count > 0)
            {
                // The header row is only written when at least one language exists, so no rows
                // leaves strLanguage empty instead of producing an empty table.
                strLanguage = "<table class='table-td' border='0' cellpadding='0' cellspacing='0' style='width:100%; margin-top:3px;'>";
                strLanguage += "<tr class='title-row'>";
                strLanguage += "<td style='border-left: 1px solid #CCCCCC; padding-left:5px; width:50%'>语种名称：</td>";
                strLanguage += "<td style='border-right: 1px solid #CCCCCC;'>掌握程度</td></tr>";
                // One row per language, holding its name and proficiency level as stored.
                for (int i = 0; i < ds.Tables["zp_ResumeLanguage"].Rows.Count; i++)
                {
                    strLanguage += "<tr>";
                    strLanguage += "<td style='border-left: 1px solid #CCCCCC; padding-left:5px;'>" + ds.Tables["zp_ResumeLanguage"].Rows[i]["lan_Name"].ToString() + "</td>";
                    strLanguage += "<td style='border-right: 1px solid #CCCCCC;'>" + ds.Tables["zp_ResumeLanguage"].Rows[i]["lq_Name"].ToString() + "</td></tr>";
                }
                strLanguage += " </table>";
            }
            ds.Tables["zp_ResumeLanguage"].Dispose();
        }
        #endregion
        #region 联系方式
        /// <summary>
        /// 读取联系方式
        /// </summary>
        private void GetLianXi()
        {
            zp_BasicTableBiz biz = zp_BasicTableBiz.Instance;
            zp_UserBiz userBiz = new zp_UserBiz();
            zp_UserBasicInfoBiz ubiz = new zp_UserBasicInfoBiz();
            zp_UserBasicInfo userbInfo = new zp_UserBasicInfo();
            // Basic info is read again by user_ID; the account email comes from a separate user
            // lookup.
            userbInfo = ubiz.Select_UserBasicInfo(user_ID);
            string email = userBiz.GetUserAllInfo(user_ID).User_Email;
            // All five contact labels are filled only when the account has an email; with no email
            // even the phone numbers stay unset.
            if (!string.IsNullOrEmpty(email))
            {
                this.labPhone.Text = HttpUtility.HtmlEncode(userbInfo.Ub_ContactNumber1);
                this.labEmail.Text = HttpUtility.HtmlEncode(email);
                this.labTal.Text = HttpUtility.HtmlEncode(userbInfo.Ub_ContactNumber2);
                this.labCode.Text = HttpUtility.HtmlEncode(userbInfo.Ub_Postcode);
                this.labAddress.Text = HttpUtility.HtmlEncode(userbInfo.Ub_Address);
            }
        }
        #endregion


        #region 方法
        /// <summary>
        ///  引导用户打开word下客户端载和保存文件
        /// </summary>
        /// <param name="page">页面</param>
        /// <param name="res">请求体</param>
        /// <param name="fileName">请求文件名称</param>
        public void GetFile(System.Web.UI.Page page, HttpResponse res, String fileName)
        {
            // Clearing and buffering the response means only the content written below reaches the
            // client, and the headers can still be set before output.
            res.Clear();
            res.Buffer = true;
            // Charset and ContentEncoding are both gb2312, so the Chinese text is sent in that
            // encoding.
            res.Charset = "gb2312";

            //判断用户类型
            HttpBrowserCapabilities bs = new HttpBrowserCapabilities();
            // The new instance is replaced at once by the request's own browser capabilities.
            bs = Request.Browser;

            //在这里你可以判断user agent来决定output是否要encode，如果是encode过的项目组中是采用UTF8编码输出。
            if (bs.Type.Contains("IE"))
            {
                // Only when the browser type contains IE is the name URL-encoded as UTF-8; other
                // browsers get the raw name in the header.
                fileName = HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8).ToString();  //将中文文件名UrlEncode
            }

            // The attachment disposition makes the browser save the file, named with the resume
            // name plus .doc.
            res.AppendHeader("Content-Disposition", "attachment;filename=" + fileName + ".doc");

            res.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");

            // The body is HTML rendered from this page, labelled as a Word document so that Word
            // opens it.
            res.ContentType = "application/vnd.ms-word";//设置输出文件类型为word文件。

            // View state is turned off for the page before it is rendered into the document.
            page.EnableViewState = false;

            //构造输出文本
            System.Globalization.CultureInfo myCItrad = new System.Globalization.CultureInfo("ZH-CN", true);   //中文国定，日期时间转换
            // The page is rendered into an in-memory string with zh-CN culture. Nothing is sent
            // yet; the checks below decide whether this string or a message is written.
            System.IO.StringWriter tw = new System.IO.StringWriter(myCItrad);
            System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);
            page.RenderControl(hw);   //关键语句
            //防盗链

            if (SoftClass.Instance.GetByKey("UserID") == "")
            {
                // An empty session UserID means no login: a plain message is written instead of
                // the document, and Response.End stops the request.
                res.Output.Write("您没有登陆!");
                res.Flush();
                res.End();
            }
            else
            {
                string userType = SoftClass.Instance.GetByKey("UserType");
                // UserType "0": when ValidatorPage.ValidateID returns true for the session user
                // and this resume, the refusal is written; when it returns false, the document is
                // written.
                if (userType == "0")
                {
                    if (ValidatorPage.ValidateID(SoftClass.Instance.GetByKey("UserID"), res_ID))
                    {
                        res.Output.Write("操作非法!");
                        res.Flush();
                        res.End();
                    }
                    else
                    {
                        res.Output.Write(tw.ToString());
                        res.Flush();
                        res.End();
                    }
                }
                else if (userType == "1")
                {
                    //验证是否通过审核
                    string userID = SoftClass.Instance.GetByKey("UserID");
                    // UserType "1": a company account whose Status is 0 gets the not-approved
                    // message, and Response.End stops the request, so the later checks are not
                    // reached.
                    zp_CompanyBiz cbll = new zp_CompanyBiz();
                    zp_Company cMod = cbll.GetCompany(new zp_Company() { User_ID = ConvertHelper.ToInt32(userID) });
                    if (cMod.Status == 0)
                    {
                        res.Output.Write("您未通过审核，不能下载简历!");
                        res.Flush();
                        res.End();
                    }
                    //读取企业会员包含下载简历数量
                    Mzp_CompanyConfig numMod = Bzp_CompanyConfig.Instance.Get(int.Parse(SoftClass.Instance.GetByKey("UserRole")));
                    //读取会员到期时间
                    zp_UserBiz userBiz = new zp_UserBiz();
                    // The download allowance comes from the config for the session UserRole, and
                    // the membership end time comes from the user record.
                    zp_User muser = userBiz.GetUserAllInfo(userID);
                    // This allows one day of grace. With an end time of 10:00 yesterday and the
                    // time now 11:00 today, now minus a day is 11:00 yesterday. That is later than
                    // the end time, so the account is refused.
                    if (DateTime.Now.AddDays(-1) > muser.User_EndTim)
                    {
                        res.Output.Write("您的会员已经到期,不能下载简历，请续费!");
                        res.Flush();
                        res.End();
                    }
                    Mzp_RoleIsCount roleCount = zp_Biz.Bzp_RoleIsCount.Instance.Get(muser.User_ID);
                    // ResumeDown on the counter is nullable: when it is null the comparison is
                    // false and the download goes ahead. With an allowance of 10, a count of 10 is
                    // refused and a count of 9 proceeds.
                    if (roleCount.ResumeDown >= numMod.ResumeDown.Value && roleCount.ResumeDown != null)
                    {
                        res.Output.Write("您的简历下载次数已经达到上限,请升级您的会员,以获得更多的简历下载!");
                        res.Flush();
                        res.End();
                    }
                    else
                    {
                        // A counter record with ResumeDown 1 for this user is passed to
                        // UpdateCountResumeDown before the document is written.
                        Mzp_RoleIsCount roleIsCount = new Mzp_RoleIsCount();
                        roleIsCount.ResumeDown = 1;
                        roleIsCount.user_ID = ConvertHelper.ToInt32(userID);
                        zp_Biz.Bzp_RoleIsCount.Instance.UpdateCountResumeDown(roleIsCount);
                        res.Output.Write(tw.ToString());
                        res.Flush();
                        res.End();
                    }

                }
                else
                {
                    // Any other user type receives an empty body.
                    res.Output.Write("");
                    res.Flush();
                    res.End();
                }
            }

        }
        #endregion

    }
}
