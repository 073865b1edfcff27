using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Job.Common;
using zp_Biz;
using zp_Model;
using Xunit;

namespace Job.Tests
{
    /// <summary>The public job, company and resume lists, searches and detail pages.</summary>
    public class PublicListTests
    {
        /// <summary>An approved company whose profile (industry, size, region, text) is saved as the company profile page saves it.</summary>
        private static zp_Company Company(int trade)
        {
            string name = Site.Unique("co");
            zp_Company c = Make.Company(name);
            c.Trade_ID = trade; c.Size_ID = 3; c.Pro_ID = 3; c.City_Code = 1000; c.City_Code_Area = 1001; c.City_Code_Area1 = 1002;
            c.Com_Address = "成都市锦江区"; c.Com_Bus = "地铁2号线"; c.Com_Info = "公司简介" + name; c.Com_URL = ""; c.Com_PhoneOther = "";
            new zp_CompanyBiz().Update_Company(c, new Mzp_ComOpen { Com_ID = c.Com_ID, BasicStatus = true }, new zp_User { User_ID = c.User_ID, User_Email = name + "@example.com" });
            return c;
        }

        [Fact]
        public void NewJobShowsInTheLatestListUnderItsCategorySubCategoryAndIndustry()
        {
            zp_Company company = Company(3);
            string name = Site.Unique("职位");
            Make.Job(company, name);
            var b = new Browser();
            Assert.Contains(name, b.Get("/Job/JobList_1.html"));
            string category = b.Get("/Job/Job_SearchJob_2.html");
            Assert.Contains(name, category);
            Assert.Contains("/Job/Job_SearchJobSort_3.html", category);
            Assert.Contains(name, b.Get("/Job/Job_SearchJobSort_2.html"));
            Assert.Contains(name, b.Get("/Job/Job_SearchTrade_3.html"));
            Assert.DoesNotContain(name, b.Get("/Job/Job_SearchTrade_4.html"));
            Assert.DoesNotContain(name, b.Get("/Job/Job_SearchJobSort_3.html"));

            // A paused job (IsLock 2) leaves the latest list; an unknown category goes to the error page.
            int paused = Make.Job(company, name + "暂停");
            new zp_ReleaseJobBiz().IsLock(paused.ToString(), "2");
            Assert.DoesNotContain(name + "暂停", b.Get("/Job/JobList_1.html"));
            // The hot categories name each category once, however many jobs it has.
            var hot = new zp_ReleaseJobBiz().GetHotSort().Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r["sort_ID"].ToString()).ToList();
            Assert.Contains("2", hot);
            Assert.Equal(hot.Distinct().Count(), hot.Count);
            b.Get("/Job/Job_SearchJob_999.html");
            Assert.Equal("/Error.aspx?id=4", b.Location.PathAndQuery);
        }

        [Fact]
        public void FamousCompaniesListsTheRecommendedCompanyWithItsJobCount()
        {
            zp_Company featured = Company(3), plain = Company(3);
            Make.Job(featured, "推荐一"); Make.Job(featured, "推荐二"); Make.Job(plain, "普通");
            new zp_CompanyBiz().RelTJ(featured.Com_ID.ToString(), "1");
            string page = new Browser().Get("/Job/FamousCompany_1.html");
            Assert.Contains("/Job/Job_CompanyDetail_" + featured.Com_ID + ".html\">" + featured.Com_Name + "</a> 招聘职位 2 个", page);
            Assert.DoesNotContain(plain.Com_Name, page);
        }

        [Fact]
        public void AdvancedSearchFindsAJobByKeywordAndNotWhenAFilterExcludesIt()
        {
            zp_Company company = Company(3);
            string name = Site.Unique("C++搜索");
            string link = "/Job/Job_JobDetail_" + Make.Job(company, name) + ".html";
            var b = new Browser();
            Assert.Contains(link, Search(b, 1, "txtSearchR", name));
            Assert.Equal("/Job/Job_AdvanceSearch.aspx", b.Location.AbsolutePath);
            // The job asks for qualification 2; a search for qualification 6 or another industry leaves it out.
            Assert.DoesNotContain(link, Search(b, 1, "txtSearchR", name, "drpQua", "6"));
            Assert.DoesNotContain(link, Search(b, 1, "txtSearchR", name, "drpTrade0", "5"));
            // Job category and sub-categories as the cascade fills the hidden fields.
            Assert.Contains(link, Search(b, 1, "txtSearchR", name, "hidindustry", "2", "hidJobSort0", "2,"));
            Assert.DoesNotContain(link, Search(b, 1, "txtSearchR", name, "hidindustry", "2", "hidJobSort0", "3,4,"));
            // 21 jobs: the pager's link to page 2 keeps the keyword, and page 2 holds the one job left.
            for (int i = 0; i < 20; i++) Make.Job(company, name);
            Assert.Equal(1, Regex.Matches(SecondPage(b, Search(b, 1, "txtSearchR", name)), "/Job/Job_JobDetail_").Count);
        }

        [Fact]
        public void AdvancedSearchFindsAResumeByKeywordAndNotInAnotherIndustry()
        {
            string name = Site.Unique("C++seek");
            int res = Make.Resume(name);
            var b = new Browser();
            string found = Search(b, 2, "txtSearch", name);
            Assert.Equal("/Resume/Resume_AdvanceSearch.aspx", b.Location.AbsolutePath);
            Assert.Contains("/ResumeDetail_" + res + ".html", found);
            Assert.DoesNotContain("/ResumeDetail_" + res + ".html", Search(b, 2, "txtSearch", name, "drpTrade", "5"));
            Assert.Contains("/ResumeDetail_" + res + ".html", Search(b, 2, "txtSearch", name, "hidper", "2", "hidpersort", "2"));
            int uid = Site.Count("select user_ID from zp_Resume where res_ID=@id", res);
            for (int i = 0; i < 20; i++) Make.AddResume(uid, name);
            Assert.Equal(1, Regex.Matches(SecondPage(b, Search(b, 2, "txtSearch", name)), "/ResumeDetail_").Count);
        }

        /// <summary>The advanced search form posted with its job (1) or resume (2) search button.</summary>
        private static string Search(Browser b, int button, params string[] fields)
        {
            return b.PostBack("/AdvanceSearch.aspx", fields.Concat(new[] { "ImageButton" + button + ".x", "5", "ImageButton" + button + ".y", "5" }).ToArray());
        }

        /// <summary>The page that a result list's pager links as page 2.</summary>
        private static string SecondPage(Browser b, string list)
        {
            return b.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(list, "href=\"([^\"]*page=2)\"").Groups[1].Value));
        }

        [Fact]
        public void JobDetailShowsTheJobRaisesItsCountAndShowsContactsToASeekerWithACompleteResume()
        {
            zp_Company company = Company(3);
            string name = Site.Unique("详情");
            int job = Make.Job(company, name);
            string page = new Browser().Get("/Job/Job_JobDetail_" + job + ".html");
            Assert.Contains(name, page);
            Assert.Contains("/Personal/Personal_ToApply.aspx?cid=" + company.Com_ID + "&amp;rid=" + job, page);
            Assert.Contains("免费注册", page);
            Assert.DoesNotContain("0832-1234567", page);
            Assert.Equal(1, Site.Count("select rel_Count from zp_ReleaseJob where rel_ID=@id", job));

            string seeker = Site.Unique("seek");
            Make.Resume(seeker);
            Assert.Contains("联系电话：0832-1234567", Make.LogIn("personalLogin", seeker).Get("/Job/Job_JobDetail_" + job + ".html"));

            // A resume without its job intention (trade 1) is not complete enough to see the contacts.
            string partial = Site.Unique("seek");
            Make.Resume(partial, wish: false);
            page = Make.LogIn("personalLogin", partial).Get("/Job/Job_JobDetail_" + job + ".html");
            Assert.Contains("您的简历还没有完善", page);
            Assert.DoesNotContain("0832-1234567", page);

            new zp_ReleaseJobBiz().IsLock(job.ToString(), "2");
            Assert.Contains("此职位已暂停招聘", new Browser().Get("/Job/Job_JobDetail_" + job + ".html"));
        }

        [Fact]
        public void CompanyDetailShowsTheCompanyAndItsJobsAndRaisesItsCount()
        {
            zp_Company company = Company(3);
            Make.Job(company, "公司职位");
            var b = new Browser();
            string page = b.Get("/Job/Job_CompanyDetail_" + company.Com_ID + ".html");
            Assert.Contains(company.Com_Name, page);
            Assert.Contains("公司简介" + company.Com_Name.Substring(4), page);
            Assert.Contains("计算机软件", page);
            Assert.Contains("公司职位</a>", page);
            Assert.Equal(1, Site.Count("select com_Count from zp_Company where com_ID=@id", company.Com_ID));
            b.Get("/Job/Job_CompanyDetail_999999.html");
            Assert.Equal("/Error.aspx?id=2", b.Location.PathAndQuery);
        }

        [Fact]
        public void LatestResumesListACompleteResumeOnly()
        {
            string name = Site.Unique("seek"), partial = Site.Unique("seek");
            int res = Make.Resume(name), none = Make.Resume(partial, wish: false);
            string page = new Browser().Get("/Resume/ResumeList_1.html");
            Assert.Contains("/ResumeDetail_" + res + ".html\">李" + name + "</a>", page);
            Assert.DoesNotContain("/ResumeDetail_" + none + ".html", page);
        }

        [Fact]
        public void ResumeDetailShowsTheResumeAndItsContactsToTheOwnerOrToACompanyThatUnlockedThem()
        {
            string name = Site.Unique("seek");
            int res = Make.Resume(name);
            string page = new Browser().Get("/ResumeDetail_" + res + ".html");
            Assert.Contains("李" + name, page);
            Assert.Contains("四川大学" + name, page);
            Assert.Contains("软件工程师", page);
            Assert.DoesNotContain("13912345678", page);
            Assert.Equal(1, Site.Count("select res_Count from zp_Resume where res_ID=@id", res));
            Assert.Contains("13912345678", Make.LogIn("personalLogin", name).Get("/ResumeDetail_" + res + ".html"));

            zp_Company company = Company(3);
            Browser com = Make.LogIn("companyLogin", company.Com_Name.Substring(4));
            page = com.Get("/ResumeDetail_" + res + ".html");
            Assert.Contains("立即获取联系方式", page);
            Assert.DoesNotContain("13912345678", page);
            string uid = Site.Scalar("select user_ID from zp_Resume where res_ID=@id", res).ToString();
            Assert.Contains("13912345678", com.Post("/Ashx/Main.ashx?MainTy=ResumeContact", "status", "False", "user_id", uid, "res_ID", res.ToString()));
            Assert.Contains("13912345678", com.Get("/ResumeDetail_" + res + ".html"));

            var other = new Browser();
            other.Get("/ResumeDetail_999999.html");
            Assert.Equal("/Error.aspx?id=1", other.Location.PathAndQuery);
        }

        [Fact]
        public void ResumeDetailButtonsCountTheCompanysOwnTalentPoolAndInterviews()
        {
            int res = Make.Resume(Site.Unique("seek"));
            zp_Company fresh = Company(3), full = Company(3);
            Browser b = Make.LogIn("companyLogin", fresh.Com_Name.Substring(4));
            Assert.Contains("收藏成功", b.PostBack("/ResumeDetail_" + res + ".html", "btns.x", "5", "btns.y", "5"));
            Assert.Equal(1, Site.Count("select count(*) from zp_CompanyResume where cr_Stow=1 and user_ID=@id and res_ID=@r", new SqlParameter("@id", fresh.User_ID), new SqlParameter("@r", res)));
            b.PostBack("/ResumeDetail_" + res + ".html", "btnms.x", "5", "btnms.y", "5");
            Assert.Equal("/Company/Company_AppInterview.aspx", b.Location.AbsolutePath);

            // Level 1 allows 50 resumes in the talent pool and 10 interviews; this company has used them all.
            string owner = Site.Scalar("select user_ID from zp_Resume where res_ID=@id", res).ToString();
            for (int i = 0; i < 50; i++)
            {
                int other = int.Parse(new zp_ResumeBiz().Add_ResumeName1(new zp_Resume { Res_Name = "简历" + i, User_ID = int.Parse(owner) }));
                new zp_CompanyResumeBiz().Insert_CompanyResume(new zp_CompanyResume { User_ID = full.User_ID, Com_ID = full.Com_ID, Puser_ID = int.Parse(owner), Res_ID = other, Cr_Stow = 1 });
            }
            for (int i = 0; i < 10; i++)
            {
                new Bzp_Interview().Insert_Interview(new Mzp_Interview { Company_ID = full.User_ID, Person_ID = 1, res_ID = i + 1, EndDate = DateTime.Now, Contents = "" });
            }
            b = Make.LogIn("companyLogin", full.Com_Name.Substring(4));
            Assert.Contains("您的人才库已经达到上限", b.PostBack("/ResumeDetail_" + res + ".html", "btns.x", "5", "btns.y", "5"));
            Assert.Contains("您的邀请面试次数已经达到上限", b.PostBack("/ResumeDetail_" + res + ".html", "btnms.x", "5", "btnms.y", "5"));
        }
    }
}
