using System;
using Job.Common;
using zp_Biz;
using zp_Model;

namespace Job.Tests
{
    /// <summary>Rows the tests need, made through the site's own Biz code as its pages make them.</summary>
    public static class Make
    {
        public const string Password = "pass123";

        /// <summary>A company registered through zp_UserBiz.User_Register and approved as the back office does.</summary>
        public static zp_Company Company(string name = null, bool approved = true)
        {
            name = name ?? Site.Unique("co");
            var user = new zp_User
            {
                User_Name = name, User_Email = name + "@example.com", User_Pwd = SoftClass.Instance.MD5(Password),
                User_Type = 1, User_Role = 1, User_EndTim = DateTime.Now.AddDays(365)
            };
            int userId;
            new zp_UserBiz().User_Register(user, new zp_Company { Com_Name = "测试公司" + name, Com_Phone = "0832-1234567", Com_People = "张三" }, out userId);
            if (approved)
            {
                new Bzp_User().UpdateAudit(userId.ToString());
            }
            return new zp_CompanyBiz().GetCompanyByUserID(userId.ToString());
        }

        /// <summary>A job seeker registered through zp_UserBiz.User_RegisterPer as the registration page does; returns its user_ID.</summary>
        public static int Seeker(string name, string email = null)
        {
            int userId;
            new zp_UserBiz().User_RegisterPer(new zp_User { User_Name = name, User_Email = email ?? name + "@example.com", User_Pwd = SoftClass.Instance.MD5(Password), User_Type = 0 }, out userId);
            return userId;
        }

        /// <summary>
        /// A job seeker registered with basic information and a resume, through the Biz calls the registration and resume
        /// pages make; returns the res_ID.
        /// </summary>
        public static int Resume(string name, bool wish = true)
        {
            int uid = Seeker(name);
            new zp_UserBasicInfoBiz().Add_UserBasicInfo(new zp_UserBasicInfo
            {
                User_ID = uid, Ub_Name = "李" + name, Ub_Sex = 0, Ub_MarryState = 2, Ub_Birthday = new DateTime(1990, 1, 1), Ub_Hight = "175",
                Ub_Contry = "中国", Mz_ID = 1, City_CodeJZ = 1001, City_CodeHK = 1001, Cer_ID = 1, Ub_Certificate = "510100199001010000",
                Qua_ID = 6, Ub_GraduationTime = "2012-07-01", Pol_ID = 1, Con1_ID = 1, Ub_ContactNumber1 = "13912345678", Con2_ID1 = 2,
                Ub_ContactNumber2 = "", Con2_ID2 = 0, Ub_ContactNumber3 = "", Ub_Postcode = "610000", Ub_Address = "成都市武侯区", Ub_HomePage = ""
            });
            return AddResume(uid, name, wish);
        }

        /// <summary>
        /// A resume of the seeker with its job intention (sort 2 软件工程师; wish=false leaves it unset, trade and sort 1) and
        /// one education, as the resume editor saves them; returns the res_ID.
        /// </summary>
        public static int AddResume(int uid, string name, bool wish = true)
        {
            var biz = new zp_ResumeBiz();
            int res = int.Parse(biz.Add_ResumeName1(new zp_Resume { Res_Name = "简历" + name, User_ID = uid, Res_State = 0 }));
            if (wish)
            {
                biz.update_ResumeWish2(new zp_Resume
                {
                    Res_ID = res, User_ID = uid, Trade_ID = 3, Sort_ID = 2, Jl_ID = 2, WorkTime_ID = 4, Jn_ID = 7, Jw_DaoGang = 2,
                    Jw_Trade = "计算机软件", Jw_JobSort = "软件工程师", Jw_CityName = "成都市", Jw_WillMoney = 5000, Jw_Remark = ""
                });
            }
            new zp_EducationBiz().Insert_Education1(new zp_Education
            {
                Res_ID = res, User_ID = uid, Edu_BeginTime = "2008-09", Edu_EndTime = "2012-07", Edu_School = "四川大学" + name,
                Edu_SchoolAddress = "成都", Pro_ID = 2, Edu_ProName = "软件工程", Qua_ID = 6, Edu_ProRemark = ""
            });
            return res;
        }

        /// <summary>A browser logged in through Ashx/UserLogin.aspx as the login forms post (ver companyLogin or personalLogin).</summary>
        public static Browser LogIn(string ver, string name)
        {
            var browser = new Browser();
            Xunit.Assert.Equal("ok", browser.Post("/Ashx/UserLogin.aspx?ver=" + ver, "txtUsername", name, "txtPassword", Password));
            return browser;
        }

        /// <summary>A browser logged in to the back office through its login page, as the schema's admin.</summary>
        public static Browser Admin()
        {
            var browser = new Browser();
            string code = browser.CheckCode();
            browser.PostBack("/Admin/U88Joblogincqwxccba2011.aspx", "txt_UserName", "admin", "txt_Password", "admin888",
                "txt_CheckCode", code, "ibut_Login.x", "1", "ibut_Login.y", "1");
            return browser;
        }

        /// <summary>A job of the company, through zp_ReleaseJobBiz.Insert_ReleaseJob; returns its rel_ID.</summary>
        public static int Job(zp_Company company, string name)
        {
            new zp_ReleaseJobBiz().Insert_ReleaseJob(new zp_ReleaseJob
            {
                Rel_Name = name, User_ID = company.User_ID, Com_ID = company.Com_ID, Job_ID = 2, Sort_ID = 2, Jn_ID = 7,
                Rel_Number = "3", Rel_Description = "负责" + name + "的工作", Money_ID = 2, Rel_Deal = "五险一金", Exp_ID = 1,
                Qua_ID = 2, Lan_ID = 1, Lq_ID = 1, Rel_Rest = "", ct_Code = 1000, ct_Code_Are = 1001, ct_Code_Are1 = 1002, Sex = 0, Age = "20~35"
            });
            return Site.Count("select max(rel_ID) from zp_ReleaseJob where user_ID=@id", company.User_ID);
        }
    }
}
