/*
 * Builds the greeting, membership and usage figures shown to a logged-in company user, plus a
 * table of recruitment fair links, and stores them all in public string and bool fields. Page_Load
 * sends the visitor to Company_Login.aspx when ValidatorPage.ValidateCompanyCook("UserID") returns
 * true. Otherwise it reads user_ID from SoftClass, and on a first request only it calls GetCompany
 * and then zppZhaoPinHui. GetCompany needs user_ID to be set first, because it uses it to load the
 * photo, company, user and interview data.
 */
using System;
using System.Web.UI;
using zp_Model;
using zp_Biz;
using Job.Common;
using System.Collections.Generic;

namespace Job.Company
{
    public class Company_Management1 : Page
    {
        protected global::Job.Company.UserControl.Top Head;
        protected System.Web.UI.HtmlControls.HtmlImage imgPhoto;
        protected global::Job.Company.UserControl.Bottom btom;

        /// <summary>
        /// Set in Page_Load before GetCompany runs. Convert.ToInt32 in GetCompany throws if the
        /// stored value is not numeric.
        /// </summary>
        private string user_ID = "";
        public string comName = "";
        public string userDj = "";
        public string loginqk = "";
        public string stow0 = "";
        public string resumeBrowse0 = "";
        public string resumeBrowse1 = "";
        public string releaseJobs0 = "";
        public string releaseJobs1 = "";
        public string talentPool0 = "";
        public string talentPool1 = "";
        public string interview0 = "";
        public string interview1;
        public string resDown0;
        public string resDown1 = "";
        public string htmZhaoPinHui = "";
        public string jobhtml = "";//最新发布职位列表
        /// <summary>
        /// bserve, audit and bserverend are set only at the end of GetCompany, from the user's end
        /// time and the company status.
        /// </summary>
        public bool bserve = false;//判断是否显示提醒服务框
        public bool audit = true;//判断公司是否通过审核
        public bool bserverend = false;//服务是否到期

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(string) ends the response, so the else branch never runs for a
            // redirected visitor.
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                Response.Redirect("Company_Login.aspx");
            }
            else
            {
                user_ID = SoftClass.Instance.GetByKey("UserID");
                // Each request gets a new page instance, so on a postback every display field
                // keeps its empty default.
                if (!IsPostBack)
                {
                    GetCompany();
                    zppZhaoPinHui();
                }
            }
        }

        private void GetCompany()
        {
            zp_PhotoBiz zpb = new zp_PhotoBiz();
            zp_Photo photomodel = new zp_Photo();
            photomodel = zpb.GetPhoto(user_ID);
            // The image source is replaced only when the photo record has a nonzero P_ID.
            // Otherwise imgPhoto keeps whatever source it already had.
            if (photomodel.P_ID != 0)
            {
                imgPhoto.Src = photomodel.P_UserPhotoPath;
            }
            zp_CompanyBiz cbll = new zp_CompanyBiz();
            zp_Company cmodel = new zp_Company();
            cmodel.User_ID = System.Convert.ToInt32(user_ID);
            cmodel = cbll.GetCompany(cmodel);
            zp_UserBiz ub = new zp_UserBiz();
            zp_User model = ub.GetUserAllInfo(user_ID);
            // A Status of 0 adds the red unreviewed marker here and also makes audit false further
            // down.
            string tmp = cmodel.Status == 0 ? "<font color=red><b>(未审核)</b></font>" : "";
            comName = "<a target=\"_blank\" href=\"/Job/Job_CompanyDetail_" + cmodel.Com_ID + ".html\">" + Server.HtmlEncode(cmodel.Com_Name) + "</a>(" + SoftClass.Instance.GetByKey("UserName") + "),您好！" + tmp;
            // The quota configuration is chosen by the UserRole session key. int.Parse throws if
            // that key is missing or not numeric.
            Mzp_CompanyConfig ckmodel = Bzp_CompanyConfig.Instance.Get(int.Parse(SoftClass.Instance.GetByKey("UserRole")));
            string datet1 = DateTime.Parse(model.User_BeginTim.ToString()).ToString("yyyy-MM-dd");
            // The expired marker needs the end time to be more than a day in the past. An end time
            // 30 hours ago shows it, but one 12 hours ago does not, even though bserverend is
            // already true for that user.
            string datet2 = DateTime.Parse(model.User_EndTim.ToString()).ToString("yyyy-MM-dd") + (DateTime.Now.AddDays(-1) > model.User_EndTim ? "<strong style=\"color:Red\">已到期</strong>" : "");
            userDj = "<font  class=\"fontcolor\" style='font-weight:bold'>" + ckmodel.UserType + "</font>" + "(" + datet1 + "到" + datet2 + ")";
            loginqk = "登陆<span  class=\"fontcolor\">" + model.User_LoginNum + "</span>次,最后登陆时间<span  class=\"fontcolor\">" + model.User_LastLoginTime + "</span>";

            Mzp_RoleIsCount rs = Bzp_RoleIsCount.Instance.Get(model.User_ID);

            zp_ReleaseJobBiz rjb = new zp_ReleaseJobBiz();
            zp_CompanyResumeBiz crb = new zp_CompanyResumeBiz();
            Bzp_Interview zi = new Bzp_Interview();

            // Fields ending in 0 hold the amount used and fields ending in 1 hold the limit from
            // ckmodel, shown as pairs.
            resumeBrowse0 = rs.ResumeBrowse.ToString();
            resumeBrowse1 = ckmodel.ResumeBrowse.ToString();
            releaseJobs0 = rjb.ToUserReleaseJobCount(model.User_ID.ToString());
            releaseJobs1 = ckmodel.ReleaseJobs.ToString();
            stow0 = crb.GetCompanyResumeStowCount(model.User_ID.ToString(), EmResumeStow.person);
            talentPool0 = crb.GetCompanyResumeStowCount(model.User_ID.ToString(), EmResumeStow.company);
            talentPool1 = ckmodel.TalentPool.ToString();
            interview0 = zi.GetInterviewCount(user_ID, "1");
            interview1 = ckmodel.Interview.ToString();
            // The download count shown is capped at the configured limit. With 12 used and a limit
            // of 10, resDown0 becomes "10".
            resDown0 = (ConvertHelper.ToInt32(rs.ResumeDown) > ckmodel.ResumeDown ? ckmodel.ResumeDown : ConvertHelper.ToInt32(rs.ResumeDown)).ToString();
            resDown1 = ckmodel.ResumeDown.ToString();
            jobhtml = rjb.GetJobTableHtml(5, model.User_ID.ToString());

            // This is true within 15 days before expiry and stays true after expiry.
            if (DateTime.Now.AddDays(15) > model.User_EndTim)
            {
                bserve = true;
            }
            if (cmodel.Status == 0)
            {
                audit = false;
            }
            if (DateTime.Now > model.User_EndTim)
            {
                bserverend = true;
            }
        }

        /// <summary>
        /// Lays out the fairs from GetList(10) two per row, closing the row after every second
        /// cell. An even count leaves an empty trailing row, and an empty list gives "&lt;table
        /// &gt;&lt;tr&gt;&lt;/tr&gt;&lt;/table&gt;".
        /// </summary>
        private void zppZhaoPinHui()
        {
            Bzp_ZhaoPinHui zph = new Bzp_ZhaoPinHui();
            List<Mzp_ZhaoPinHui> list = zph.GetList(10);
            int i = 0;
            this.htmZhaoPinHui = "<table ><tr>";
            foreach (Mzp_ZhaoPinHui item in list)
            {
                i++;
                // Titles longer than 17 characters are cut to their first 17 and get "..." added.
                // The full title stays in the title attribute.
                this.htmZhaoPinHui += "<td width=\"230px\" style=\"height:25px;\"><img src='/images/ic1.jpg'><a  href=\"/zhaopinhui/Show_" + item.G_ID + ".html\" title=\"" + item.Title + "\"><font color=\"#03609B\">" + (item.Title.Length > 17 ? item.Title.Substring(0, 17) + "..." : item.Title) + "</font></a></td>";
                if (i % 2 == 0)
                {
                    htmZhaoPinHui += "</tr><tr>";
                }
            }
            htmZhaoPinHui += "</tr></table>";
        }
    }
}
