/*
 * Renders one résumé as an ASP.NET page and lets a signed-in company act on it. Page_Load takes
 * res_ID from the request and looks up the owning user_ID. On the first request it fills the
 * page's Literal and Label controls by calling one builder method per section, hiding some section
 * containers when they have no data. Those two fields are shared state that every builder and
 * button handler reads, and they are rebuilt on each request because page fields do not survive a
 * postback. The three image-button handlers (collect, invite to interview, export) each check
 * company login, membership expiry and a per-role quota before acting or redirecting.
 */
namespace Job
{
    using global::Job.Common;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using zp_Biz;
    using zp_Model;

    /// <summary>
    /// ASP.NET creates a new instance of this page for every request, so nothing held in its own
    /// fields carries over between postbacks.
    /// </summary>
    public class ResumeDetail : Page
    {
        /// <summary>
        /// The protected control fields are bound by ID to controls in the page markup. The builder
        /// methods write generated HTML strings into the Literal and Label fields.
        /// </summary>
        protected Literal litres;
        protected HtmlForm form1;
        protected Literal LitTop;
        protected Literal LitUserInfo;
        protected Image img_Photo;
        protected Literal LitJob;
        /// <summary>
        /// The HtmlGenericControl fields wrap page sections, and builders hide them by setting
        /// Style Display to None when there is nothing to show: zwpj in GetGoal, jybj in
        /// GetEducation, gzjj in GetJobExpreience, yynn in GetResLanguage and zyjn in GetJobWill.
        /// GetLianXi appends a link to bt's inner HTML.
        /// </summary>
        protected HtmlGenericControl zwpj;
        protected Literal LitGoal;
        protected HtmlGenericControl jybj;
        protected Literal LitEdu;
        protected HtmlGenericControl gzjj;
        protected Literal LitWork;
        protected HtmlGenericControl yynn;
        protected Literal LitLan;
        protected HtmlGenericControl zyjn;
        protected Literal LitSkill;
        protected HtmlGenericControl bt;
        protected Label LitLianXi;
        protected ImageButton btns;
        protected ImageButton btnms;
        protected ImageButton btnExport;
        /// <summary>
        /// Owner of the résumé, resolved from the database by GetUserID, or "0" when res_ID matches
        /// no row. The section builders and the collect and export handlers read it, so GetUserID
        /// must run before any of them.
        /// </summary>
        private string user_ID;
        /// <summary>
        /// First comma-separated value of the res_ID request parameter, set at the start of
        /// Page_Load and passed as a string to every data lookup.
        /// </summary>
        private string res_ID;

        /// <summary>
        /// Redirects to the export page only after four gates pass in order: company login, account
        /// approval, membership not expired, and download count below the role's limit. Each failed
        /// gate registers a startup script with a message instead, and the page simply re-renders.
        /// </summary>
        protected void btnExport_Click(object sender, ImageClickEventArgs e)
        {
            // When ValidateCompanyCook returns true, the viewer is handled as not logged in as a
            // company. The confirm dialog sends them to the company login page with this résumé's
            // address, URL-encoded, as the return url.
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                // Unlike the other two handlers, the return address here uses the
                // ResumeDetail_{res_ID}.html form rather than the .aspx query string.
                this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>if(window.confirm('请先登陆企业用户！')){window.location.href='/Company/Company_Login.aspx?url=" + HttpUtility.UrlEncode("/ResumeDetail_" + this.res_ID + ".html") + "'}; </script>");
            }
            else
            {
                string byKey = SoftClass.Instance.GetByKey("UserID");
                // The company record is fetched by its user id; ConvertHelper.ToInt32 turns the
                // stored UserID string into that key.
                zp_Model.zp_Company count = new zp_CompanyBiz().GetCompany(new zp_Model.zp_Company {
                    User_ID = ConvertHelper.ToInt32(byKey)
                });
                // A Status of 0 blocks the download with an alert; any other value continues to
                // the membership check.
                if (count.Status == 0)
                {
                    this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"您未通过审核，不能下载简历!\");</script>");
                }
                else
                {
                    // Per-role limits are selected by the numeric UserRole value. int.Parse throws
                    // FormatException if that value is missing or not a number.
                    Mzp_CompanyConfig visiableConfig = Bzp_CompanyConfig.Instance.Get(int.Parse(SoftClass.Instance.GetByKey("UserRole")));
                    zp_UserBiz biz2 = new zp_UserBiz();
                    zp_User user_info = biz2.GetUserAllInfo(byKey);
                    // Expiry test with one day of grace: the account counts as expired only when
                    // now minus one day is later than User_EndTim. For an end time of the 10th at
                    // 00:00, a request on the 10th at 18:00 gives the 9th at 18:00, which is not
                    // later, so it is allowed. A request on the 11th at 01:00 gives the 10th at
                    // 01:00, which is later, so it is expired. A null User_EndTim never expires.
                    DateTime now = DateTime.Now;
                    now = now.AddDays((double) -1.0);
                    DateTime? user_EndTim = user_info.User_EndTim;
                    if ((user_EndTim.HasValue ? (now > user_EndTim.GetValueOrDefault()) : false))
                    {
                        this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"您的会员已经到期,不能下载简历，请续费!\");</script>");
                    }
                    else
                    {
                        // Downloads already recorded for this company user; null means no count
                        // has been recorded.
                        int? isCount = Bzp_RoleIsCount.Instance.Get(user_info.User_ID).ResumeDown;
                        // Reading .Value requires the role's config to carry a ResumeDown limit; a
                        // null limit throws InvalidOperationException.
                        int num2 = visiableConfig.ResumeDown.Value;
                        // Blocks only when a count exists and has reached the limit. With a limit
                        // of 20, a count of 20 shows the alert and a count of 19 redirects. A null
                        // count always redirects, whatever the limit.
                        if ((isCount.GetValueOrDefault() >= num2) && isCount.HasValue)
                        {
                            this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"您的简历下载次数已经达到上限,请升级您的会员,以获得更多的简历下载!\");</script>");
                        }
                        else
                        {
                            // The single-argument Response.Redirect ends the current response, so
                            // nothing after it runs in this request. The export page receives both
                            // the owner id and the résumé id.
                            this.Response.Redirect("/Personal/ExportResume.aspx?user_ID=" + this.user_ID + "&res_ID=" + this.res_ID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same login and expiry gates as export but no approval check. The quota here
        /// is the number of interviews counted for this company user, compared against the role's
        /// Interview limit.
        /// </summary>
        protected void btnms_Click(object sender, ImageClickEventArgs e)
        {
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                // The return address uses the .aspx query-string form carrying both ids.
                this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>if(window.confirm('请先登陆企业用户！')){window.location.href='/Company/Company_Login.aspx?url=" + HttpUtility.UrlEncode("/ResumeDetail.aspx?user_ID=" + this.user_ID + "&res_ID=" + this.res_ID) + "'}; </script>");
            }
            else
            {
                string byKey = SoftClass.Instance.GetByKey("UserID");
                Mzp_CompanyConfig visiableConfig = Bzp_CompanyConfig.Instance.Get(int.Parse(SoftClass.Instance.GetByKey("UserRole")));
                zp_UserBiz biz2 = new zp_UserBiz();
                zp_User user_info = biz2.GetUserAllInfo(byKey);
                DateTime now = DateTime.Now;
                now = now.AddDays((double) -1.0);
                DateTime? user_EndTim = user_info.User_EndTim;
                if ((user_EndTim.HasValue ? (now > user_EndTim.GetValueOrDefault()) : false))
                {
                    this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"您的会员已经到期,不能邀请面试，请续费!\");</script>");
                }
                else
                {
                    Bzp_Interview interview = new Bzp_Interview();
                    // The interview count comes back as a string and is parsed with int.Parse, so
                    // a non-numeric result throws FormatException.
                    string interviewCount = interview.GetInterviewCount(byKey, "1");
                    // With an Interview limit of 10 and 10 recorded interviews, the alert's script
                    // also sends the browser to the interview list page. With 9, the viewer is
                    // redirected to the invitation form with res_ID.
                    if (int.Parse(interviewCount) >= visiableConfig.Interview.Value)
                    {
                        this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"您的邀请面试次数已经达到上限,请删除面试记录信息或者升级您的会员!\");window.location='/Company/Company_Interview.aspx';</script>");
                    }
                    else
                    {
                        this.Response.Redirect("/Company/Company_AppInterview.aspx?res_ID=" + this.res_ID);
                    }
                }
            }
        }

        /// <summary>
        /// After the login and expiry gates, adds the résumé to the company's talent pool unless
        /// the pool is already full. A dialog reports whether the insert succeeded.
        /// </summary>
        protected void btns_Click1(object sender, ImageClickEventArgs e)
        {
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>if(window.confirm('请先登陆企业用户！')){window.location.href='/Company/Company_Login.aspx?url=" + HttpUtility.UrlEncode("/ResumeDetail.aspx?user_ID=" + this.user_ID + "&res_ID=" + this.res_ID) + "'}; </script>");
            }
            else
            {
                string byKey = SoftClass.Instance.GetByKey("UserID");
                Mzp_CompanyConfig visiableConfig = Bzp_CompanyConfig.Instance.Get(int.Parse(SoftClass.Instance.GetByKey("UserRole")));
                zp_UserBiz biz2 = new zp_UserBiz();
                zp_User user_info = biz2.GetUserAllInfo(byKey);
                DateTime now = DateTime.Now;
                now = now.AddDays((double) -1.0);
                DateTime? user_EndTim = user_info.User_EndTim;
                if ((user_EndTim.HasValue ? (now > user_EndTim.GetValueOrDefault()) : false))
                {
                    this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"您的会员已经到期,不能收藏简历，请续费!\");</script>");
                }
                else
                {
                    zp_CompanyResume model = new zp_CompanyResume();
                    zp_CompanyBiz biz3 = new zp_CompanyBiz();
                    zp_CompanyResumeBiz biz4 = new zp_CompanyResumeBiz();
                    // The current pool size is taken as the row count of the first table returned
                    // for this company user.
                    DataSet set = biz4.GetCompanyResumeStow(byKey);
                    // With a TalentPool limit of 50 and 50 rows, the alert's script navigates to
                    // the stored-résumé page. With 49 rows, the insert goes ahead.
                    if (set.Tables[0].Rows.Count >= visiableConfig.TalentPool.Value)
                    {
                        this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"您的人才库已经达到上限,请删除人才库信息或者升级您的会员!\");window.location='/Company/Company_StowResume.aspx';</script>");
                    }
                    else
                    {
                        // The new record links the company user (User_ID), its company (Com_ID
                        // from this lookup), the résumé owner (Puser_ID) and the résumé (Res_ID).
                        // Convert.ToInt32 throws FormatException if user_ID or res_ID is not
                        // numeric.
                        zp_Model.zp_Company companyByUserID = biz3.GetCompanyByUserID(byKey);
                        model.User_ID = Convert.ToInt32(byKey);
                        now = DateTime.Now;
                        // Cr_Time is stored as date-only text in yyyy-MM-dd form, and Cr_Stow is
                        // set to 1 just below.
                        model.Cr_Time = now.ToString("yyyy-MM-dd");
                        model.Puser_ID = Convert.ToInt32(this.user_ID);
                        model.Res_ID = Convert.ToInt32(this.res_ID);
                        model.Cr_Stow = 1;
                        model.Com_ID = companyByUserID.Com_ID;
                        // The boolean returned by Insert_CompanyResume decides which of the two
                        // dialogs is registered.
                        if (biz4.Insert_CompanyResume(model))
                        {
                            this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>window.confirm('收藏成功！')</script>");
                        }
                        else
                        {
                            this.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>window.confirm('收藏失败！')</script>");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one block per row of the zp_Education table to LitEdu, in row order. With no
        /// rows, the jybj container is hidden and LitEdu stays empty.
        /// </summary>
        private void GetEducation()
        {
            zp_EducationBiz biz = new zp_EducationBiz();
            DataSet educationByResID = new DataSet();
            educationByResID = biz.GetEducationByResID(this.res_ID);
            // The table is looked up by name, so the data layer must return a table called
            // zp_Education. A missing name yields null and a NullReferenceException here.
            if (educationByResID.Tables["zp_Education"].Rows.Count == 0)
            {
                this.jybj.Style["Display"] = "None";
            }
            else
            {
                for (int i = 0; i < educationByResID.Tables["zp_Education"].Rows.Count; i++)
                {
                    // Each row opens a bdy div holding the school name and its begin–end period.
                    // That div is closed by the last append in the loop body (the
                    // major-description line), so these appends must stay together and in this
                    // order.
                    this.LitEdu.Text = this.LitEdu.Text + "<div class=\"bdy\"><div class=\"beijing\"><div class=\"zuo\">学校名称：</div><div class=\"you\"><strong>" + HttpUtility.HtmlEncode(educationByResID.Tables["zp_Education"].Rows[i]["edu_School"].ToString()) + "</strong>(" + HttpUtility.HtmlEncode(educationByResID.Tables["zp_Education"].Rows[i]["edu_BeginTime"].ToString()) + "至" + HttpUtility.HtmlEncode(educationByResID.Tables["zp_Education"].Rows[i]["edu_EndTime"].ToString()) + ")</div><div class=\"zsy\"></div></div>";
                    Literal litEdu = this.LitEdu;
                    litEdu.Text = litEdu.Text + " <div class=\"xinxi\"><div class=\"zuo\">专业名称：</div><div class=\"you\">" + HttpUtility.HtmlEncode(educationByResID.Tables["zp_Education"].Rows[i]["edu_ProName"].ToString()) + "</div></div>";
                    Literal literal2 = this.LitEdu;
                    literal2.Text = literal2.Text + " <div class=\"xinxi\"><div class=\"zuo\">学历：</div><div class=\"you\">" + educationByResID.Tables["zp_Education"].Rows[i]["qua_Name"].ToString() + "</div></div>";
                    Literal literal3 = this.LitEdu;
                    literal3.Text = literal3.Text + " <div class=\"xinxi\"><div class=\"zuo\">所 在 地：</div><div class=\"you\">" + HttpUtility.HtmlEncode(educationByResID.Tables["zp_Education"].Rows[i]["edu_SchoolAddress"].ToString()) + "</div></div>";
                    Literal literal4 = this.LitEdu;
                    literal4.Text = literal4.Text + "  <div class=\"xinxi\"><div class=\"zuo\">专业类别：</div><div class=\"you\">" + educationByResID.Tables["zp_Education"].Rows[i]["pro_Name"].ToString() + "</div></div>";
                    Literal literal5 = this.LitEdu;
                    literal5.Text = literal5.Text + " <div class=\"miaoshu\"><div class=\"zuo\">专业描述：</div><div class=\"you\">" + educationByResID.Tables["zp_Education"].Rows[i]["edu_ProRemark"].ToString() + "</div><div class=\"zsy\"></div></div></div>";
                }
            }
            // The table is disposed only after all its rows have been copied into LitEdu's text.
            educationByResID.Tables["zp_Education"].Dispose();
        }

        /// <summary>
        /// Builds the self-evaluation section from res_GoalScore and res_GoalName on the first
        /// ResumeInfo row. Rows[0] assumes the résumé exists; GetResume runs earlier in Page_Load
        /// and redirects away if that row cannot be read.
        /// </summary>
        private void GetGoal()
        {
            DataSet dataSet = new DataSet();
            zp_ResumeBiz biz = new zp_ResumeBiz();
            dataSet = biz.GetResumeInfo(this.res_ID);
            string str = dataSet.Tables["ResumeInfo"].Rows[0]["res_GoalScore"].ToString();
            string str2 = dataSet.Tables["ResumeInfo"].Rows[0]["res_GoalName"].ToString();
            dataSet.Tables["ResumeInfo"].Dispose();
            // One non-empty value is enough to show the section; the other value then renders as a
            // blank entry.
            if (string.IsNullOrEmpty(str) && string.IsNullOrEmpty(str2))
            {
                this.zwpj.Style["Display"] = "None";
            }
            else
            {
                this.LitGoal.Text = "<div class=\"xinxi\"><div class=\"zuo\">自我评价：</div><div class=\"you\">" + HttpUtility.HtmlEncode(str) + "</div><div class=\"zsy\"></div></div><div class=\"xinxi\"><div class=\"zuo\">职业目标：</div><div class=\"you\">" + HttpUtility.HtmlEncode(str2) + "</div><div class=\"zsy\"></div></div>";
            }
        }

        /// <summary>
        /// Appends one bdy block per row of zp_ResumeJobExperience to LitWork, hiding gzjj when
        /// there are no rows.
        /// </summary>
        private void GetJobExpreience()
        {
            zp_ResumeJobExperienceBiz biz = new zp_ResumeJobExperienceBiz();
            DataSet resJobExpByResID = new DataSet();
            resJobExpByResID = biz.GetResJobExpByResID(this.res_ID);
            if (resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows.Count == 0)
            {
                this.gzjj.Style["Display"] = "None";
            }
            else
            {
                for (int i = 0; i < resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows.Count; i++)
                {
                    string str = resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["pro_Name"].ToString();
                    // The pick-list placeholder text "请选择" is shown as blank for company nature
                    // here and, below, for company size.
                    if (str == "请选择")
                    {
                        str = "";
                    }
                    else
                    {
                        str = resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["pro_Name"].ToString();
                    }
                    string str2 = resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["size_Name"].ToString();
                    if (str2 == "请选择")
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["size_Name"].ToString();
                    }
                    // The bdy div opened here is closed by the row's final append (the work
                    // description), which ends with the closing tags for both the description and
                    // this block.
                    this.LitWork.Text = this.LitWork.Text + "<div class=\"bdy\">";
                    Literal litWork = this.LitWork;
                    litWork.Text = litWork.Text + " <div class=\"gsmc\"><div class=\"zuo\">公司名称：</div><div class=\"you\">" + HttpUtility.HtmlEncode(resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["exp_CompanyName"].ToString()) + " ( " + HttpUtility.HtmlEncode(resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["exp_BeginTime"].ToString()) + "至" + HttpUtility.HtmlEncode(resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["exp_EndTime"].ToString()) + ")</div></div>";
                    Literal literal2 = this.LitWork;
                    literal2.Text = literal2.Text + " <div class=\"xinxi\"><div class=\"zuo\">所属行业：</div><div class=\"you\">" + resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["trade_Name"].ToString() + "</div></div>";
                    Literal literal3 = this.LitWork;
                    literal3.Text = literal3.Text + " <div class=\"xinxi\"><div class=\"zuo\">公司性质：</div><div class=\"you\">" + str + "</div></div>";
                    Literal literal4 = this.LitWork;
                    literal4.Text = literal4.Text + "<div class=\"xinxi\"><div class=\"zuo\">公司规模：</div><div class=\"you\">" + str2 + "</div></div>";
                    Literal literal5 = this.LitWork;
                    literal5.Text = literal5.Text + " <div class=\"xinxi\"><div class=\"zuo\">工作地点：</div><div class=\"you\">" + HttpUtility.HtmlEncode(resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["exp_CompanyAddress"].ToString()) + "</div></div>";
                    Literal literal6 = this.LitWork;
                    literal6.Text = literal6.Text + " <div class=\"xinxi\"><div class=\"zuo\">职位名称：</div><div class=\"you\">" + HttpUtility.HtmlEncode(resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["exp_Job"].ToString()) + "</div></div>";
                    Literal literal7 = this.LitWork;
                    literal7.Text = literal7.Text + "  <div class=\"xinxi\"><div class=\"zuo\">所在部门：</div><div class=\"you\">" + HttpUtility.HtmlEncode(resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["exp_Part"].ToString()) + "</div></div>";
                    Literal literal8 = this.LitWork;
                    literal8.Text = literal8.Text + "<div class=\"unkh\"><div class=\"left\">离职原因：</div><div class=\"right\">" + resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["exp_Reason"].ToString() + "</div><div class=\"zsy\"></div></div>";
                    Literal literal9 = this.LitWork;
                    literal9.Text = literal9.Text + " <div class=\"unkh\"><div class=\"left\">工作描述：</div><div class=\"right\">" + resJobExpByResID.Tables["zp_ResumeJobExperience"].Rows[i]["exp_Des"].ToString() + "</div><div class=\"zsy\"></div></div><div class=\"zsy\"></div></div>";
                }
            }
            // The table is released after every row has been written into LitWork.
            resJobExpByResID.Tables["zp_ResumeJobExperience"].Dispose();
        }

        /// <summary>
        /// Reads the owner of res_ID with a parameterized query, storing it in user_ID as well as
        /// returning it; Page_Load relies on the field, not the return value. If no row matches,
        /// user_ID stays "0" and later lookups receive that value.
        /// </summary>
        private string GetUserID()
        {
            this.user_ID = "0";
            string cmdText = "select user_ID from [zp_Resume] where res_ID=@res_ID";
            // The connection, command and reader are closed and disposed explicitly, in that
            // order, once the read is done.
            SqlConnection connection = new SqlConnection(global::Job.Common.Config.GetConnectionString());
            connection.Open();
            SqlCommand command = new SqlCommand(cmdText, connection);
            command.Parameters.AddWithValue("@res_ID", this.res_ID);
            SqlDataReader reader = command.ExecuteReader();
            // Only the first returned row is read.
            if (reader.Read())
            {
                this.user_ID = reader["user_ID"].ToString();
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            connection.Close();
            connection.Dispose();
            return this.user_ID;
        }

        /// <summary>
        /// Fills LitJob with the job-intention section and then the skill section. A trade_ID of
        /// "1" shows the twelve labels with empty values. Any other id resolves each code through
        /// BasicTableBiz lookups, taking the name from the first row of each returned table.
        /// </summary>
        private void GetJobWill()
        {
            string str = "";
            zp_ResumeBiz biz = new zp_ResumeBiz();
            DataSet resumeInfo = new DataSet();
            resumeInfo = biz.GetResumeInfo(this.res_ID);
            string str2 = resumeInfo.Tables["ResumeInfo"].Rows[0]["trade_ID"].ToString();
            if (str2.Equals("1"))
            {
                str = str + "<div class=\"xinxi\"><div class=\"left\">现从事行业：</div><div class=\"right\"></div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">现从事职业：</div><div class=\"right\"></div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">现职位级别：</div><div class=\"right\"></div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">工作年限：</div><div class=\"right\"></div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">目前薪水：</div><div class=\"right\"></div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">海外工作经历：</div><div class=\"right\"></div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">期望工作性质：</div><div class=\"right\"></div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">期望工作地区：</div><div class=\"right\"></div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">期望从事行业：</div><div class=\"right\"></div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">期望从事职业：</div><div class=\"right\"></div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">期望薪水：</div><div class=\"right\"></div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">到岗时间：</div><div class=\"right\"></div></div>";
                this.LitJob.Text = str;
            }
            else
            {
                BasicTableBiz instance = BasicTableBiz.Instance;
                string sortID = resumeInfo.Tables["ResumeInfo"].Rows[0]["Sort_ID"].ToString();
                string jLID = resumeInfo.Tables["ResumeInfo"].Rows[0]["jl_ID"].ToString();
                string workTimeID = resumeInfo.Tables["ResumeInfo"].Rows[0]["workTime_ID"].ToString();
                string jobID = resumeInfo.Tables["ResumeInfo"].Rows[0]["jw_CurrentMoney"].ToString();
                // An unset salary prints as "0.00", and that exact text is replaced with an empty
                // string so the field shows blank. Other spellings such as "0" pass through
                // unchanged.
                jobID = jobID == "0.00" ? "" : jobID;
                string jNID = resumeInfo.Tables["ResumeInfo"].Rows[0]["jn_ID"].ToString();
                string str6 = resumeInfo.Tables["ResumeInfo"].Rows[0]["jw_WillMoney"].ToString();
                str6 = str6 == "0.00" ? "" : str6;
                string dGID = resumeInfo.Tables["ResumeInfo"].Rows[0]["jw_DaoGang"].ToString();
                string trade = resumeInfo.Tables["ResumeInfo"].Rows[0]["Jw_Trade"].ToString();
                string jSort = resumeInfo.Tables["ResumeInfo"].Rows[0]["jw_JobSort"].ToString();
                string str10 = resumeInfo.Tables["ResumeInfo"].Rows[0]["jw_CityName"].ToString();
                // A jw_ForeignWork value of "0" shows 没有; any other value, including an empty one,
                // shows 有.
                string str11 = resumeInfo.Tables["ResumeInfo"].Rows[0]["jw_ForeignWork"].ToString() == "0" ? "没有" : "有";
                // Each lookup indexes Rows[0], so an id with no matching row throws
                // IndexOutOfRangeException from this method.
                str = str + "<div class=\"xinxi\"><div class=\"left\">现从事行业：</div><div class=\"right\">" + instance.GetTradeByTradeID("trade_ID", str2).Tables["zp_Trade"].Rows[0]["trade_Name"].ToString() + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">现从事职业：</div><div class=\"right\">" + instance.GetJobSortBySortID("Sort_ID", sortID).Tables["zp_JobSort"].Rows[0]["sort_Name"].ToString() + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">现职位级别：</div><div class=\"right\">" + instance.GetJobLevelByJLID("jl_ID", jLID).Tables["zp_JobLevel"].Rows[0]["jl_Name"].ToString() + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">工作年限：</div><div class=\"right\">" + instance.GeWorkTimeByID("wt_ID", workTimeID).Tables["zp_WorkTime"].Rows[0]["wt_Name"].ToString() + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">目前薪水：</div><div class=\"right\">" + HttpUtility.HtmlEncode(jobID) + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">海外工作经历：</div><div class=\"right\">" + str11 + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">期望工作性质：</div><div class=\"right\">" + instance.GetJobNatureByID("jn_ID", jNID).Tables["zp_JobNature"].Rows[0]["jn_Name"].ToString() + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">期望工作地区：</div><div class=\"right\">" + HttpUtility.HtmlEncode(str10) + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">期望从事行业：</div><div class=\"right\">" + HttpUtility.HtmlEncode(trade) + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">期望从事职业：</div><div class=\"right\">" + HttpUtility.HtmlEncode(jSort) + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">期望薪水：</div><div class=\"right\">" + HttpUtility.HtmlEncode(str6) + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">到岗时间：</div><div class=\"right\">" + instance.GetDaoGangByID("dg_ID", dGID).Tables["zp_DaoGang"].Rows[0]["dg_DaoGang"].ToString() + "</div></div>";
                this.LitJob.Text = str;
            }
            // The skill text is read before the table is disposed. An empty value hides the zyjn
            // container; otherwise the text is HTML-encoded into LitSkill.
            string str13 = resumeInfo.Tables["ResumeInfo"].Rows[0]["res_Skill"].ToString();
            resumeInfo.Tables["ResumeInfo"].Dispose();
            if (string.IsNullOrEmpty(str13))
            {
                this.zyjn.Style["Display"] = "None";
            }
            else
            {
                this.LitSkill.Text = HttpUtility.HtmlEncode(str13);
            }
        }

        /// <summary>
        /// Picks the photo URL. A stored photo (P_ID not 0) that is marked open (P_IsOpen 1) is
        /// shown from its stored path. A closed photo or a missing photo record falls back to the
        /// default image on the WebHttp host.
        /// </summary>
        public void GetPhoto()
        {
            zp_PhotoBiz biz = new zp_PhotoBiz();
            zp_Photo photo = new zp_Photo();
            photo = biz.GetPhoto(this.user_ID);
            if (photo.P_ID != 0)
            {
                if (photo.P_IsOpen == 1)
                {
                    // A P_UserPhotoPath of "/upload/a.jpg" becomes "../upload/a.jpg", which is
                    // resolved relative to this page's URL.
                    string str = ".." + photo.P_UserPhotoPath;
                    this.img_Photo.ImageUrl = str;
                }
                else
                {
                    this.img_Photo.ImageUrl = "http://" + Bzp_Config.Instance.GetModelCache().WebHttp + "/image/PersonPhoto.gif";
                }
            }
            else
            {
                this.img_Photo.ImageUrl = "http://" + Bzp_Config.Instance.GetModelCache().WebHttp + "/image/PersonPhoto.gif";
            }
        }

        public bool IsUrl()
        {
            string str = HttpContext.Current.Request.ServerVariables["HTTP_REFERER"];
            string str2 = HttpContext.Current.Request.ServerVariables["SERVER_NAME"];
            return ((str != null) && (str.IndexOf(str2) == 7));
        }

        /// <summary>
        /// Runs on every request, postbacks included, before the button click handlers, so res_ID
        /// and user_ID are ready for them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the part before the first comma is used, so "12,34" gives "12". A request
            // without res_ID makes Request["res_ID"] null, and Split then throws
            // NullReferenceException.
            this.res_ID = (this.Request["res_ID"].Split(new char[] { ',' }))[0];
            this.GetUserID();
            // The button images are set on every request, using absolute URLs on the configured
            // WebHttp host.
            this.btns.ImageUrl = "http://" + Bzp_Config.Instance.GetModelCache().WebHttp + "/image/Job/anniu_Job.gif";
            this.btnms.ImageUrl = "http://" + Bzp_Config.Instance.GetModelCache().WebHttp + "/image/Job/anniu_ms.gif";
            this.btnExport.ImageUrl = "http://" + Bzp_Config.Instance.GetModelCache().WebHttp + "/image/Job/anniu_Job_down.gif";
            // Section content is built only on the first request. On postbacks the controls keep
            // their content and only the clicked handler does work.
            if (!base.IsPostBack)
            {
                // When ValidateID returns true, the viewer is sent to the error page. The redirect
                // ends the response, so none of the builders run.
                if (ValidatorPage.ValidateID(this.user_ID, this.res_ID))
                {
                    this.Response.Redirect("Error.aspx?id=1");
                }
                else
                {
                    // Order matters. GetResume runs first and redirects to the error page if the
                    // résumé row cannot be read, before later builders index the same row.
                    // ResCount runs last, and only if every earlier builder finished without an
                    // exception.
                    this.GetResume();
                    this.GetUserBasicInfo();
                    this.GetPhoto();
                    this.GetJobWill();
                    this.GetGoal();
                    this.GetEducation();
                    this.GetJobExpreience();
                    this.GetResLanguage();
                    this.GetLianXi();
                    this.ResCount();
                }
            }
        }

        /// <summary>
        /// Appends one xiangxi row per language to LitLan, with lan_Name on the left and lq_Name on
        /// the right. With no rows, the yynn container is hidden.
        /// </summary>
        private void GetResLanguage()
        {
            zp_ResumeLanguageBiz biz = new zp_ResumeLanguageBiz();
            DataSet resLanByResID = new DataSet();
            resLanByResID = biz.GetResLanByResID(this.res_ID);
            if (resLanByResID.Tables["zp_ResumeLanguage"].Rows.Count == 0)
            {
                this.yynn.Style["Display"] = "None";
            }
            else
            {
                for (int i = 0; i < resLanByResID.Tables["zp_ResumeLanguage"].Rows.Count; i++)
                {
                    this.LitLan.Text = this.LitLan.Text + "<div class=\"xiangxi\"><div class=\"left\">" + resLanByResID.Tables["zp_ResumeLanguage"].Rows[i]["lan_Name"].ToString() + "</div><div class=\"right\">" + resLanByResID.Tables["zp_ResumeLanguage"].Rows[i]["lq_Name"].ToString() + "</div></div>";
                }
            }
            resLanByResID.Tables["zp_ResumeLanguage"].Dispose();
        }

        /// <summary>
        /// Builds the top block from the résumé name, its last edit time and Jw_JobSort; an empty
        /// Jw_JobSort leaves an empty xinxi div. Any exception, including a missing first row,
        /// sends the viewer to the error page.
        /// </summary>
        private void GetResume()
        {
            try
            {
                zp_ResumeBiz biz = new zp_ResumeBiz();
                DataSet resumeInfo = biz.GetResumeInfo(this.res_ID);
                string str = resumeInfo.Tables["ResumeInfo"].Rows[0]["res_Name"].ToString();
                string str2 = resumeInfo.Tables["ResumeInfo"].Rows[0]["Jw_JobSort"].ToString();
                string text = "<div class=\"xinxi\">简历名称：" + HttpUtility.HtmlEncode(resumeInfo.Tables["ResumeInfo"].Rows[0]["res_Name"].ToString()) + "</div><div class=\"xinxi\">更新日期：" + HttpUtility.HtmlEncode(resumeInfo.Tables["ResumeInfo"].Rows[0]["res_EditTime"].ToString()) + "</div> ";
                resumeInfo.Tables["ResumeInfo"].Dispose();
                if (string.IsNullOrEmpty(str2))
                {
                    text = text + "<div class=\"xinxi\"></div>";
                }
                else
                {
                    text = text + "<div class=\"xinxi\">" + HttpUtility.HtmlEncode(str2) + "</div>";
                }
                this.LitTop.Text = text;
            }
            catch (Exception)
            {
                this.Response.Redirect("Error.aspx?id=1");
            }
        }

        public bool LoadCheck(string strPerPageName, Uri urlRefer)
        {
            try
            {
                if (urlRefer == null)
                {
                    return false;
                }
                string str = urlRefer.ToString();
                string[] segments = urlRefer.Segments;
                if ((segments[segments.Length - 1] != "") && (segments[segments.Length - 1] != strPerPageName))
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the contact section in LitLianXi, choosing a branch from the owner's email and
        /// what ValidatorPage and SoftClass report about the viewer. It shows either the full
        /// contact list, a register/login prompt, a link appended to bt, or a notice that contact
        /// details are not public.
        /// </summary>
        private void GetLianXi()
        {
            zp_BasicTableBiz instance = zp_BasicTableBiz.Instance;
            zp_UserBiz biz2 = new zp_UserBiz();
            zp_UserBasicInfoBiz biz3 = new zp_UserBasicInfoBiz();
            zp_UserBasicInfo info = new zp_UserBasicInfo();
            info = biz3.Select_UserBasicInfo(this.user_ID);
            string user_Email = biz2.GetUserAllInfo(this.user_ID).User_Email;
            // The owner's email is the gate: without one, only the not-public notice is shown,
            // even when phone numbers exist.
            if (!string.IsNullOrEmpty(user_Email))
            {
                // This branch is taken when ValidatePersonalCook returns false. ValidateID on the
                // stored UserID and res_ID then chooses between the register/login prompt (true)
                // and the full contact list (false).
                if (!ValidatorPage.ValidatePersonalCook("UserID"))
                {
                    if (ValidatorPage.ValidateID(SoftClass.Instance.GetByKey("UserID"), this.res_ID))
                    {
                        Label litLianXi = this.LitLianXi;
                        // These prompt links are site-relative, while the last branch below
                        // prefixes the same pages with the WebHttp host.
                        litLianXi.Text = "<div style=\"color:#0065b5;margin-top:20px;font-size:14px;\">请[<a href=\"/Company/Company_Register.aspx?url=" + HttpUtility.UrlEncode("/ResumeDetail.aspx?res_ID=" + this.res_ID) + "\" style=\"text-decoration:underline;color:#d53b5f\">免费注册</a>]成为企业会员,如果您已经注册了请[<a href=\"/Company/Company_Login.aspx?url=" + HttpUtility.UrlEncode("/ResumeDetail.aspx?res_ID=" + this.res_ID) + "\" style=\"text-decoration:underline;color:#d53b5f\">立即登陆</a>]本站才能查看个人的联系方式!</div>";
                    }
                    else
                    {
                        // The first contact line assigns Text rather than appending, and only when
                        // Con1_ID resolves to a name; otherwise the email line starts the list.
                        // Numbers 2 and 3 are labelled by Con2_ID1 and Con2_ID2 and, like postcode
                        // and address, are added only when non-empty.
                        if (!string.IsNullOrEmpty(instance.GetConName(info.Con1_ID)))
                        {
                            Label label2 = this.LitLianXi;
                            label2.Text = "<div class=\"beijing\"><div class=\"zuo\">" + instance.GetConName(info.Con1_ID) + "：</div><div class=\"you\">" + HttpUtility.HtmlEncode(info.Ub_ContactNumber1) + "</div></div>";
                        }
                        Label label3 = this.LitLianXi;
                        label3.Text = label3.Text + " <div class=\"beijing\"><div class=\"zuo\">邮件地址：</div><div class=\"you\">" + HttpUtility.HtmlEncode(user_Email) + "</div></div>";
                        if (!string.IsNullOrEmpty(info.Ub_ContactNumber2))
                        {
                            Label label4 = this.LitLianXi;
                            Label label5 = this.LitLianXi;
                            label5.Text = label4.Text + " <div class=\"beijing\"><div class=\"zuo\">" + instance.GetConName(info.Con2_ID1) + "：</div><div class=\"you\">" + HttpUtility.HtmlEncode(info.Ub_ContactNumber2) + "</div></div>";
                        }
                        if (!string.IsNullOrEmpty(info.Ub_ContactNumber3))
                        {
                            Label label6 = this.LitLianXi;
                            Label label7 = this.LitLianXi;
                            label7.Text = label6.Text + " <div class=\"beijing\"><div class=\"zuo\">" + instance.GetConName(info.Con2_ID2) + "：</div><div class=\"you\">" + HttpUtility.HtmlEncode(info.Ub_ContactNumber3) + "</div></div>";
                        }
                        if (!string.IsNullOrEmpty(info.Ub_Postcode))
                        {
                            Label label8 = this.LitLianXi;
                            label8.Text = label8.Text + " <div class=\"beijing\"><div class=\"zuo\">邮政编码：</div><div class=\"you\">" + HttpUtility.HtmlEncode(info.Ub_Postcode) + "</div></div>";
                        }
                        if (!string.IsNullOrEmpty(info.Ub_Address))
                        {
                            Label label9 = this.LitLianXi;
                            label9.Text = label9.Text + " <div class=\"beijing\"><div class=\"zuo\">通讯地址：</div><div class=\"you\">" + HttpUtility.HtmlEncode(info.Ub_Address) + "</div></div>";
                        }
                    }
                }
                else if (!ValidatorPage.ValidateCompanyCook("UserID"))
                {
                    // The full contact list is shown only when Coms_ID and ress_ID are both
                    // present and equal the current UserID and this res_ID respectively. Otherwise
                    // a link is offered instead of the details.
                    if ((!string.IsNullOrEmpty(SoftClass.Instance.GetByKey("Coms_ID")) && !string.IsNullOrEmpty(SoftClass.Instance.GetByKey("ress_ID"))) && ((SoftClass.Instance.GetByKey("Coms_ID") == SoftClass.Instance.GetByKey("UserID")) && (SoftClass.Instance.GetByKey("ress_ID") == this.res_ID)))
                    {
                        if (!string.IsNullOrEmpty(instance.GetConName(info.Con1_ID)))
                        {
                            Label label10 = this.LitLianXi;
                            label10.Text = "<div class=\"beijing\"><div class=\"zuo\">" + instance.GetConName(info.Con1_ID) + "：</div><div class=\"you\">" + HttpUtility.HtmlEncode(info.Ub_ContactNumber1) + "</div></div>";
                        }
                        Label label11 = this.LitLianXi;
                        label11.Text = label11.Text + " <div class=\"beijing\"><div class=\"zuo\">邮件地址：</div><div class=\"you\">" + HttpUtility.HtmlEncode(user_Email) + "</div></div>";
                        if (!string.IsNullOrEmpty(info.Ub_ContactNumber2))
                        {
                            Label label12 = this.LitLianXi;
                            Label label13 = this.LitLianXi;
                            label13.Text = label12.Text + " <div class=\"beijing\"><div class=\"zuo\">" + instance.GetConName(info.Con2_ID1) + "：</div><div class=\"you\">" + HttpUtility.HtmlEncode(info.Ub_ContactNumber2) + "</div></div>";
                        }
                        if (!string.IsNullOrEmpty(info.Ub_ContactNumber3))
                        {
                            Label label14 = this.LitLianXi;
                            Label label15 = this.LitLianXi;
                            label15.Text = label14.Text + " <div class=\"beijing\"><div class=\"zuo\">" + instance.GetConName(info.Con2_ID2) + "：</div><div class=\"you\">" + HttpUtility.HtmlEncode(info.Ub_ContactNumber3) + "</div></div>";
                        }
                        if (!string.IsNullOrEmpty(info.Ub_Postcode))
                        {
                            Label label16 = this.LitLianXi;
                            label16.Text = label16.Text + " <div class=\"beijing\"><div class=\"zuo\">邮政编码：</div><div class=\"you\">" + HttpUtility.HtmlEncode(info.Ub_Postcode) + "</div></div>";
                        }
                        if (!string.IsNullOrEmpty(info.Ub_Address))
                        {
                            Label label17 = this.LitLianXi;
                            label17.Text = label17.Text + " <div class=\"beijing\"><div class=\"zuo\">通讯地址：</div><div class=\"you\">" + HttpUtility.HtmlEncode(info.Ub_Address) + "</div></div>";
                        }
                    }
                    else
                    {
                        bool flag = false;
                        if (this.LoadCheck("Company_GetResume.aspx", HttpContext.Current.Request.UrlReferrer) && this.IsUrl())
                        {
                            flag = true;
                        }
                        HtmlGenericControl bt = this.bt;
                        // Concatenating the bool gives "True" or "False", so OnLXLoad receives the
                        // flag as that string, together with the owner id, the viewer's UserID and
                        // res_ID.
                        bt.InnerHtml = bt.InnerHtml + "&nbsp;&nbsp;<a href=\"#slx\" onclick=\"OnLXLoad('" + flag + "','" + this.user_ID + "','" + SoftClass.Instance.GetByKey("UserID") + "','" + this.res_ID + "');\">立即获取联系方式</a>";
                    }
                }
                else
                {
                    // Reached when both ValidatePersonalCook and ValidateCompanyCook return true.
                    // It shows the register/login prompt with absolute links on the WebHttp host.
                    Label label = this.LitLianXi;
                    label.Text = "<div style=\"color:#0065b5;margin-top:20px;font-size:14px;\">请[<a href=\"http://" + Bzp_Config.Instance.GetModelCache().WebHttp + "/Company/Company_Register.aspx?url=" + HttpUtility.UrlEncode("/ResumeDetail.aspx?res_ID=" + this.res_ID) + "\" style=\"text-decoration:underline;color:#d53b5f\">免费注册</a>]成为企业会员,如果您已经注册了请[<a href=\"http://" + Bzp_Config.Instance.GetModelCache().WebHttp + "/Company/Company_Login.aspx?url=" + HttpUtility.UrlEncode("/ResumeDetail.aspx?res_ID=" + this.res_ID) + "\" style=\"text-decoration:underline;color:#d53b5f\">立即登陆</a>]本站才能查看个人的联系方式!</div>";
                }
            }
            else
            {
                this.LitLianXi.Text = "<div style=\"color:#0065b5;margin-top:20px;font-size:14px;\">该用户没有公开联系方式!</div>";
            }
        }

        /// <summary>
        /// Builds the personal-info block in LitUserInfo. A User_ID of 0 on the loaded record means
        /// no basic info exists, and twelve empty labelled rows are written instead.
        /// </summary>
        private void GetUserBasicInfo()
        {
            zp_BasicTableBiz instance = zp_BasicTableBiz.Instance;
            zp_UserBiz biz2 = new zp_UserBiz();
            zp_UserBasicInfoBiz biz3 = new zp_UserBasicInfoBiz();
            zp_UserBasicInfo info = new zp_UserBasicInfo();
            info = biz3.Select_UserBasicInfo(this.user_ID);
            if (info.User_ID != 0)
            {
                string str = " <div class=\"xinxi\"><div class=\"left\">姓名：</div><div class=\"right\">" + HttpUtility.HtmlEncode(info.Ub_Name) + "</div></div>";
                // A Ub_Sex of 0 shows 男; any other value shows 女.
                string str2 = info.Ub_Sex == 0 ? "男" : "女";
                str = str + "<div class=\"xinxi\"><div class=\"left\">性别：</div><div class=\"right\">" + str2 + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">出生日期：</div><div class=\"right\">" + HttpUtility.HtmlEncode(info.Ub_BirthdayStr.ToString()) + "</div></div>";
                string str3 = "";
                // Independent checks map 0 to 保密, 1 to 已婚, 2 to 未婚 and 3 to 离异. Any other value
                // leaves the text empty.
                if (info.Ub_MarryState == 0)
                {
                    str3 = "保密";
                }
                if (info.Ub_MarryState == 1)
                {
                    str3 = "已婚";
                }
                if (info.Ub_MarryState == 2)
                {
                    str3 = "未婚";
                }
                if (info.Ub_MarryState == 3)
                {
                    str3 = "离异";
                }
                str = str + "<div class=\"xinxi\"><div class=\"left\">婚姻状况：</div><div class=\"right\">" + str3 + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">国籍：</div><div class=\"right\">" + HttpUtility.HtmlEncode(info.Ub_Contry) + "</div></div>";
                // The ethnic-group and political-status names are resolved by id through the
                // basic-info business object.
                string minZuByID = biz3.GetMinZuByID(info.Mz_ID);
                str = str + "<div class=\"xinxi\"><div class=\"left\">民族：</div><div class=\"right\">" + minZuByID + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">身高：</div><div class=\"right\">" + HttpUtility.HtmlEncode(Convert.ToString(info.Ub_Hight)) + "CM</div></div>";
                string politicalByID = biz3.GetPoliticalByID(info.Pol_ID);
                str = str + "<div class=\"xinxi\"><div class=\"left\">政治面貌：</div><div class=\"right\">" + politicalByID + "</div></div>";
                str = str + "<div class=\"xinxi\"><div class=\"left\">教育程度：</div><div class=\"right\">" + instance.GetQuaName(info.Qua_ID) + "</div></div>";
                // The stored graduation text is parsed and rewritten as yyyy-MM-dd. An empty value
                // gives blank, and text that DateTime.Parse cannot read throws FormatException.
                string str5 = string.IsNullOrEmpty(info.Ub_GraduationTime) ? "" : DateTime.Parse(info.Ub_GraduationTime).ToString("yyyy-MM-dd");
                str = str + "<div class=\"xinxi\"><div class=\"left\">毕业时间：</div><div class=\"right\">" + str5 + "</div></div>";
                // Each place is the province name, looked up through Province_Code on the city's
                // first row, followed by city_Name. For a row with Province_Code P and city_Name
                // C, the result is GetProvinceByProCode(P) + C. The city lookup runs twice per
                // place, and the same steps build the current residence from City_CodeJZ.
                string str6 = instance.GetProvinceByProCode(instance.GetCityByCityCode(info.City_CodeHK).Tables["zp_City"].Rows[0]["Province_Code"].ToString()) + instance.GetCityByCityCode(info.City_CodeHK).Tables["zp_City"].Rows[0]["city_Name"].ToString();
                str = str + "<div class=\"xinxi\"><div class=\"left\">户籍：</div><div class=\"right\">" + str6 + "</div></div>";
                string str7 = instance.GetProvinceByProCode(instance.GetCityByCityCode(info.City_CodeJZ).Tables["zp_City"].Rows[0]["Province_Code"].ToString()) + instance.GetCityByCityCode(info.City_CodeJZ).Tables["zp_City"].Rows[0]["city_Name"].ToString();
                str = str + "<div class=\"xinxi\"><div class=\"left\">现居住地：</div><div class=\"right\">" + str7 + "</div></div>";
                this.LitUserInfo.Text = str;
                // litres is assigned again at the end of the method, so the text built there is
                // the one the page shows.
                this.litres.Text = str6 + HttpUtility.HtmlEncode(info.Ub_Name) + "简历";
            }
            else
            {
                this.LitUserInfo.Text = "<div class=\"xinxi\"><div class=\"left\">姓名：</div><div class=\"right\"></div></div>";
                Literal literal2 = this.LitUserInfo;
                literal2.Text = literal2.Text + "<div class=\"xinxi\"><div class=\"left\">性别：</div><div class=\"right\"></div></div>";
                Literal literal3 = this.LitUserInfo;
                literal3.Text = literal3.Text + "<div class=\"xinxi\"><div class=\"left\">出生日期：</div><div class=\"right\"></div></div>";
                Literal literal4 = this.LitUserInfo;
                literal4.Text = literal4.Text + "<div class=\"xinxi\"><div class=\"left\">婚姻状况：</div><div class=\"right\"></div></div>";
                Literal literal5 = this.LitUserInfo;
                literal5.Text = literal5.Text + "<div class=\"xinxi\"><div class=\"left\">国籍：</div><div class=\"right\"></div></div>";
                Literal literal6 = this.LitUserInfo;
                literal6.Text = literal6.Text + "<div class=\"xinxi\"><div class=\"left\">民族：</div><div class=\"right\"></div></div>";
                Literal literal7 = this.LitUserInfo;
                literal7.Text = literal7.Text + "<div class=\"xinxi\"><div class=\"left\">身高：</div><div class=\"right\"></div></div>";
                Literal literal8 = this.LitUserInfo;
                literal8.Text = literal8.Text + "<div class=\"xinxi\"><div class=\"left\">政治面貌：</div><div class=\"right\"></div></div>";
                Literal literal9 = this.LitUserInfo;
                literal9.Text = literal9.Text + "<div class=\"xinxi\"><div class=\"left\">教育程度：</div><div class=\"right\"></div></div>";
                Literal literal10 = this.LitUserInfo;
                literal10.Text = literal10.Text + "<div class=\"xinxi\"><div class=\"left\">毕业时间：</div><div class=\"right\"></div></div>";
                Literal literal11 = this.LitUserInfo;
                literal11.Text = literal11.Text + "<div class=\"xinxi\"><div class=\"left\">户籍：</div><div class=\"right\"></div></div>";
                Literal literal12 = this.LitUserInfo;
                literal12.Text = literal12.Text + "<div class=\"xinxi\"><div class=\"left\">现居住地：</div><div class=\"right\"></div></div>";
            }
            // Runs for both branches: the encoded owner name, a fixed suffix, the site name and
            // the WebHttp host in parentheses. When no basic info exists, Ub_Name is whatever the
            // returned record holds.
            this.litres.Text = HttpUtility.HtmlEncode(info.Ub_Name) + "的个人简历_" + Bzp_Config.Instance.GetModelCache().WebName + " (" + Bzp_Config.Instance.GetModelCache().WebHttp + ")";
        }

        /// <summary>
        /// Passes res_ID to zp_AllCountBiz.ResCount. Page_Load calls this once per non-postback
        /// view, after every section has been built.
        /// </summary>
        private void ResCount()
        {
            zp_AllCountBiz biz = new zp_AllCountBiz();
            biz.ResCount(this.res_ID);
        }
    }
}
