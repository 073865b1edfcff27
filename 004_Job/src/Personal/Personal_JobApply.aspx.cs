/*
 * Lets a signed-in job seeker apply to a posted job. The job and company ids come from the query
 * string, and on every request the company's owner user id is looked up. The first request checks
 * the job against that owner and binds the user's cover letters. A postback writes an application
 * record and a company-side resume record. getCompany and getRes return HTML rows for the page
 * markup, listing the job and the user's resumes as radio choices.
 */
namespace Job.Personal
{
    using global::Job.Common;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using zp_Biz;

    public class Personal_ToApply : Page
    {
        /// <summary>
        /// Job id, company id and the company's owner user id, filled on every request before the
        /// first-load or postback branch.
        /// </summary>
        private string rel_ID = string.Empty;
        private string com_ID = string.Empty;
        private string checkuid = string.Empty;
        protected DropDownList ddlLetter;
        protected HtmlForm form1;
        protected HtmlInputHidden HidApplyConpany;
        protected global::Job.Personal.UserControl.Bottom Bottom1;
        protected HtmlInputHidden hidApplyPost;
        protected HtmlLink skin;
        protected global::Job.Personal.UserControl.Top Top1;
        protected TextBox txtLetter;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A true result sends the user to the login page, and Response.Redirect ends the
            // response there.
            if (ValidatorPage.ValidatePersonalCook("UserID"))
            {
                base.Response.Redirect("Personal_Login.aspx");
            }
            this.rel_ID = base.Request.QueryString["rid"];
            this.com_ID = base.Request.QueryString["cid"];
            this.hidApplyPost.Value = this.rel_ID;
            this.HidApplyConpany.Value = this.com_ID;
            // getCheckuid must run before both branches, because the first-load check and apply
            // both use checkuid.
            this.getCheckuid();
            if (!this.IsPostBack)
            {
                // ValidateComID receives the owner id and job id; a true result redirects to the
                // error page.
                if (ValidatorPage.ValidateComID(this.checkuid, this.rel_ID))
                {
                    base.Response.Redirect("/Error.aspx?id=6");
                }
                this.getLetter();
                // Letters are bound, but both letter controls are disabled.
                this.ddlLetter.Enabled = false;
                this.txtLetter.Enabled = false;
            }
            else
            {
                // Every postback is handled as an application submit.
                this.apply();
            }
        }

        private void apply()
        {
            string uid = SoftClass.Instance.GetByKey("UserID");
            string res_ID = base.Request.Form["checkedResume"];
            // Without a selected resume radio, an alert is queued and nothing is inserted.
            if (string.IsNullOrEmpty(res_ID))
            {
                base.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"请选择简历!\");</script>");
                return;
            }
            // Writes the application for owner and job first, then the company-side record with
            // the chosen resume and the raw form value of the letter dropdown. Cr_Stow starts at
            // 0, and int.Parse throws if either user id is not numeric.
            new zp_JobApplyBiz().Insert_JobApply(new zp_Model.zp_JobApply { User_ID = int.Parse(uid), Cuser_ID = int.Parse(this.checkuid), Rel_ID = ConvertHelper.ToInt32(this.rel_ID) });
            new zp_CompanyResumeBiz().Insert_CompanyResume(new zp_Model.zp_CompanyResume { User_ID = int.Parse(this.checkuid), Com_ID = ConvertHelper.ToInt32(this.com_ID), Rel_ID = ConvertHelper.ToInt32(this.rel_ID), Puser_ID = int.Parse(uid), Res_ID = ConvertHelper.ToInt32(res_ID), Cr_Stow = 0, Jl_ID = ConvertHelper.ToInt32(base.Request.Form[this.ddlLetter.UniqueID]) });
            base.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"申请成功!\");</script>");
        }

        public void getCheckuid()
        {
            // The company id is passed as a SQL parameter; when no company matches, checkuid
            // becomes "0".
            SqlParameter[] values = new SqlParameter[] { new SqlParameter("@com_ID", this.com_ID) };
            DataTable table = DBUtility.SqlHelper.Query("select user_ID from [zp_Company] where com_ID=@com_ID", values).Tables[0];
            if (table.Rows.Count > 0)
            {
                this.checkuid = table.Rows[0][0].ToString();
            }
            else
            {
                this.checkuid = "0";
            }
        }

        /// <summary>
        /// Returns one table row linking to the job and company detail pages, or an empty string
        /// when no job matches this company, job and owner.
        /// </summary>
        public string getCompany()
        {
            zp_ReleaseJobBiz biz = new zp_ReleaseJobBiz();
            DataSet set = biz.GetOneRelJobByComIDRelID(this.com_ID, this.rel_ID, int.Parse(this.checkuid));
            if (set.Tables[0].Rows.Count > 0)
            {
                string comIdParam = HttpUtility.UrlEncode(this.com_ID);
                string relIdParam = HttpUtility.UrlEncode(this.rel_ID);
                return ("<tr><td><a target='_blank' href='/Job/Job_JobDetail.aspx?com_ID=" + comIdParam + "&rel_ID=" + relIdParam + "'>" + HttpUtility.HtmlEncode(set.Tables["zp_ReleaseJob"].Rows[0]["rel_Name"].ToString()) + "</a></td><td><a target='_blank' href='/Job/Job_CompanyDetail.aspx?com_ID=" + comIdParam + "'>" + HttpUtility.HtmlEncode(set.Tables["zp_ReleaseJob"].Rows[0]["com_Name"].ToString()) + "</a></td></tr>");
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds one radio row per resume of the current user, each with a preview link; apply
        /// reads the radio name checkedResume.
        /// </summary>
        public string getRes()
        {
            string str = SoftClass.Instance.GetByKey("UserID");
            zp_ResumeBiz biz = new zp_ResumeBiz();
            DataTable table = biz.GetResumeByUser(str).Tables[0];
            string str2 = string.Empty;
            foreach (DataRow row in table.Rows)
            {
                str2 = str2 + "<tr><td><input name='checkedResume' type='radio' value='" + row["res_ID"].ToString() + "'/><span>" + HttpUtility.HtmlEncode(row["res_Name"].ToString()) + "</span></td>" + "<td><a target='_blank' href='/ResumeDetail.aspx?user_ID=" + str + "&res_ID=" + row["res_ID"].ToString() + "'> 预览</a></td></tr>";
            }
            return str2;
        }

        public void getLetter()
        {
            string str = SoftClass.Instance.GetByKey("UserID");
            zp_ResumeBiz biz = new zp_ResumeBiz();
            DataTable table = biz.GetJobLetter(str).Tables[0];
            this.ddlLetter.DataSource = table;
            this.ddlLetter.DataTextField = "jl_Title";
            this.ddlLetter.DataValueField = "jl_ID";
            this.ddlLetter.DataBind();
            // The placeholder with an empty value is inserted after DataBind so it stays first.
            this.ddlLetter.Items.Insert(0, new ListItem("请选择求职信", ""));
        }
    }
}
