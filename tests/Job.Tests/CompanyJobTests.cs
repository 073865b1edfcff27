using System;
using System.Linq;
using System.Threading;
using Job.Common;
using zp_Biz;
using zp_Model;
using Xunit;

namespace Job.Tests
{
    /// <summary>A logged-in company: jobs, received applications, talent pool, resume search, interviews, contacts, Word export.</summary>
    public class CompanyJobTests
    {
        const string Ok = "{\"message\":\"ok\"}", Add = "/Ashx/Company/ComJobPublish.ashx?ver=comJobPublishAdd",
            Update = "/Ashx/Company/ComJobPublish.ashx?ver=comJobPublishUpdate", JobInfo = "/Ashx/Company/JobInfo.ashx",
            ComPage = "/Ashx/Company/Com_Page.aspx?page=1&ver=", Stow = "/Ashx/Resume/ResumeInfo.aspx",
            Send = "/Ashx/Company/ComInterview.ashx?ver=comSendInterview", Contact = "/Ashx/Main.ashx?MainTy=ResumeContact",
            Export = "/Personal/ExportResume.aspx?res_ID=";

        /// <summary>A new company (Make.Company) logged in through Ashx/UserLogin.aspx as the login form posts.</summary>
        private static Browser LogIn(out zp_Company company, bool approved = true)
        {
            string name = Site.Unique("co");
            company = Make.Company(name, approved);
            return Make.LogIn("companyLogin", name);
        }

        /// <summary>A job seeker with basic information and a resume (Make.Resume): its user_ID and res_ID.</summary>
        private static int[] Seeker(string name)
        {
            int res = Make.Resume(name);
            return new[] { Site.Count("select user_ID from zp_Resume where res_ID=@id", res), res };
        }

        /// <summary>An application as the seeker's apply form will make it: zp_JobApply and the company's received row (cr_Stow 0).</summary>
        private static void Apply(zp_Company company, int job, int[] seeker, int letter)
        {
            new zp_JobApplyBiz().Insert_JobApply(new zp_JobApply { User_ID = seeker[0], Cuser_ID = company.User_ID, Rel_ID = job });
            new zp_CompanyResumeBiz().Insert_CompanyResume(new zp_CompanyResume
            {
                User_ID = company.User_ID, Com_ID = company.Com_ID, Rel_ID = job, Puser_ID = seeker[0], Res_ID = seeker[1], Cr_Stow = 0, Jl_ID = letter
            });
        }

        private static void Expire(zp_Company company)
        {
            new Bzp_User().Update(company.User_ID.ToString(), "1", DateTime.Now.AddDays(-400).ToString("yyyy-MM-dd"), DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd"));
        }

        /// <summary>The fields the publish form sends.</summary>
        private static string[] JobForm(string name, params string[] more)
        {
            return new[] { "txtJobName", name, "selJob", "2", "selJobSort", "2", "selWn", "7", "txtEndTime", DateTime.Now.AddDays(7).ToString("yyyy-MM-dd"),
                "txtPeopleNum", "3", "txtareContent", "负责软件开发\n熟悉C#", "selMoney", "5", "txtfl", "五险一金", "selExp", "3", "selQua", "6",
                "selLan", "2", "selLq", "3", "txtareRest", "", "selArea", "1000", "selArea1", "1001", "selArea2", "1002", "txtAge", "22", "txtAge1", "35",
                "selSex", "0" }.Concat(more).ToArray();
        }

        [Fact]
        public void PublishesAJobInChinese()
        {
            Browser browser = LogIn(out zp_Company company);
            string form = browser.Get("/Company/Company_JobPublish.aspx");
            Assert.Contains(company.Com_Name, form);
            Assert.Contains(">全职</option>", form);
            Assert.Equal(Ok, browser.Post(Add, JobForm("软件工程师")));
            Assert.Equal("软件工程师", Site.Scalar("select rel_Name from zp_ReleaseJob where user_ID=@id", company.User_ID));
            Assert.Equal("负责软件开发<br />熟悉C#", Site.Scalar("select rel_Description from zp_ReleaseJob where user_ID=@id", company.User_ID));
        }

        [Fact]
        public void PublishingIsRefusedPastTheLevelsJobLimitAndWhenExpired()
        {
            Browser browser = LogIn(out zp_Company company);
            int limit = Bzp_CompanyConfig.Instance.Get(1).ReleaseJobs.Value;
            for (int i = 0; i < limit; i++) Make.Job(company, "职位" + i);
            Assert.Equal("{\"message\":\"-2\"}", browser.Post(Add, JobForm("超出上限")));
            Expire(company);
            Assert.Equal("{\"message\":\"-1\"}", browser.Post(Add, JobForm("会员到期")));
            Assert.Equal(limit, Site.CountRows("zp_ReleaseJob where user_ID=@id", company.User_ID));
        }

        [Fact]
        public void EditsItsOwnJobOnly()
        {
            Browser browser = LogIn(out zp_Company company);
            int job = Make.Job(company, "会计"), foreign = Make.Job(Make.Company(), "出纳");
            Assert.Contains("value=\"会计\"", browser.Get("/Company/Company_EditJobPublish.aspx?rel_ID=" + job));
            string[] form = JobForm("高级会计", "rel_ID", job.ToString());
            form[Array.IndexOf(form, "selSex") + 1] = "2";
            Assert.Equal(Ok, browser.Post(Update, form));
            Assert.Equal("高级会计", Site.Scalar("select rel_Name from zp_ReleaseJob where rel_ID=@id", job));
            // The form shows the job as stored: its city and district (listed for its own province, not the company's) and its gender.
            string page = browser.Get("/Company/Company_EditJobPublish.aspx?rel_ID=" + job);
            foreach (string option in new[] { "1001\">成都市", "1002\">锦江区", "2\">女" }) Assert.Contains("selected=\"selected\" value=\"" + option, page);
            Assert.Equal("{\"message\":\"error\"}", browser.Post(Update, JobForm("别人的职位", "rel_ID", foreign.ToString())));
            Assert.Equal("出纳", Site.Scalar("select rel_Name from zp_ReleaseJob where rel_ID=@id", foreign));
            browser.Get("/Company/Company_EditJobPublish.aspx?rel_ID=" + foreign);
            Assert.Equal("/Error.aspx?id=6", browser.Location.PathAndQuery);
        }

        [Fact]
        public void ListsRefreshesPausesAndDeletesItsJobs()
        {
            Browser browser = LogIn(out zp_Company company);
            int first = Make.Job(company, "前台接待"), second = Make.Job(company, "司机");
            Apply(company, second, Seeker(Site.Unique("p")), 0);
            new zp_JobStowBiz().Insert_JobStow(new zp_JobStow { User_ID = 1, Cuser_ID = company.User_ID, Rel_ID = second });
            string rows = browser.Get(ComPage + "comJobPage&keys=");
            Assert.Contains("id='pageCount' value='1'", rows);
            Assert.Contains("前台接待", rows);
            Assert.Contains("司机", rows);
            Assert.DoesNotContain("前台接待", browser.Get(ComPage + "comJobPage&keys=" + Uri.EscapeDataString("司机")));

            var made = (DateTime)Site.Scalar("select max(rel_EditTime) from zp_ReleaseJob where user_ID=@id", company.User_ID);
            Thread.Sleep(1100);
            Assert.StartsWith("{\"message\":\"ok\"", browser.Post(JobInfo, "ver", "refreshJob", "jid", first.ToString()));
            Assert.True((DateTime)Site.Scalar("select rel_EditTime from zp_ReleaseJob where rel_ID=@id", first) > made);
            Assert.StartsWith("{\"message\":\"ok\"", browser.Post(JobInfo, "ver", "refreshJobAll"));
            Assert.True((DateTime)Site.Scalar("select rel_EditTime from zp_ReleaseJob where rel_ID=@id", second) > made);

            Assert.Equal("<font color=red>暂停</font>", browser.Post(JobInfo, "ver", "pauseJob", "rel_id", first.ToString()));
            Assert.Equal(2, Site.Count("select IsLock from zp_ReleaseJob where rel_ID=@id", first));
            Assert.Equal("<font color=Green>正常</font>", browser.Post(JobInfo, "ver", "pauseJob", "rel_id", first.ToString()));
            zp_Company other = Make.Company();
            int theirs = Make.Job(other, "别人的");
            Apply(other, theirs, Seeker(Site.Unique("p")), 0);
            Assert.Equal("error", browser.Post(JobInfo, "ver", "pauseJob", "rel_id", theirs.ToString()));

            Assert.Equal("ok", browser.Post("/Ashx/Company/ComJobPublish.ashx?ver=deleteComJob", "sd", first + "," + second + "," + theirs));
            Assert.Equal(1, Site.CountRows("zp_CompanyResume where user_ID=@id", other.User_ID));
            Assert.Equal(1, Site.CountRows("zp_JobApply where rel_ID=@id", theirs));
            Assert.Equal(0, Site.CountRows("zp_ReleaseJob where user_ID=@id", company.User_ID));
            Assert.Equal(0, Site.CountRows("zp_CompanyResume where user_ID=@id", company.User_ID));
            Assert.Equal(0, Site.CountRows("zp_JobStow where rel_ID=@id", second));
        }

        [Fact]
        public void SeesAnApplicationReadsItsLetterAndDeletesIt()
        {
            Browser browser = LogIn(out zp_Company company);
            int job = Make.Job(company, "软件工程师");
            string name = Site.Unique("张");
            int[] seeker = Seeker(name);
            string letter = new zp_JobLetterBiz().Insert_JobLetter1(new zp_JobLetter { User_ID = seeker[0], Jl_Title = "应聘软件工程师", Jl_Content = "我对贵公司的职位很感兴趣", Jl_Time = DateTime.Now.ToString("yyyy-MM-dd") });
            Apply(company, job, seeker, int.Parse(letter));
            Assert.Contains("value=\"" + job + "\">软件工程师", browser.Get("/Company/Company_GetResume.aspx"));
            string list = ComPage + "comRescumePage&username=&jobID=" + job + "&w=1&q=";
            string rows = browser.Get(list + "1");
            Assert.Contains(name, rows);
            Assert.Contains("Company_Letter.aspx?jl_ID=" + letter + "\">应聘软件工程师", rows);
            Assert.DoesNotContain(name, browser.Get(list + "7"));
            Assert.Contains("我对贵公司的职位很感兴趣", browser.Get("/Company/Company_Letter.aspx?jl_ID=" + letter));
            Browser another = LogIn(out zp_Company _);
            Assert.DoesNotContain("我对贵公司的职位很感兴趣", another.Get("/Company/Company_Letter.aspx?jl_ID=" + letter));

            int row = Site.Count("select cr_ID from zp_CompanyResume where user_ID=@id", company.User_ID);
            Assert.Equal("ok", browser.Post("/Ashx/Company/CompanyResume.ashx", "ver", "deleteComResume", "sd", row.ToString(), "stow", "0"));
            Assert.DoesNotContain(name, browser.Get(list + "1"));
        }

        [Fact]
        public void AddsResumesToItsTalentPoolListsAndRemovesThem()
        {
            Browser browser = LogIn(out zp_Company company);
            string name = Site.Unique("李");
            int[] seeker = Seeker(name);
            string sd = "[{\"Puser_ID\":" + seeker[0] + ",\"Res_ID\":" + seeker[1] + "}]";
            Assert.Equal("ok", browser.Post(Stow, "ver", "rMoreFavorites", "sd", sd));
            Assert.Equal("ok", browser.Post(Stow, "ver", "rMoreFavorites", "sd", sd));
            Assert.Equal(1, Site.CountRows("zp_CompanyResume where cr_Stow=1 and user_ID=@id", company.User_ID));
            Assert.Contains(name, browser.Get(ComPage + "comStowRescumePage&keys="));

            int row = Site.Count("select cr_ID from zp_CompanyResume where user_ID=@id", company.User_ID);
            Assert.Equal("ok", browser.Post("/Ashx/Company/CompanyResume.ashx", "ver", "deleteStowResume", "sd", row.ToString(), "stow", "1"));
            Assert.DoesNotContain(name, browser.Get(ComPage + "comStowRescumePage&keys="));
        }

        [Fact]
        public void TalentPoolNeedsALoginApprovalMembershipAndRoomLeft()
        {
            int[] seeker = Seeker(Site.Unique("p"));
            string sd = "[{\"Puser_ID\":" + seeker[0] + ",\"Res_ID\":" + seeker[1] + "}]";
            Assert.Equal("0", new Browser().Post(Stow, "ver", "rMoreFavorites", "sd", sd));
            zp_Company company;
            Assert.Contains("未通过审核", LogIn(out company, false).Post(Stow, "ver", "rMoreFavorites", "sd", sd));

            Browser browser = LogIn(out company);
            var pool = new zp_CompanyResumeBiz();
            for (int i = Bzp_CompanyConfig.Instance.Get(1).TalentPool.Value; i > 0; i--)
            {
                pool.Insert_CompanyResume(new zp_CompanyResume { User_ID = company.User_ID, Com_ID = company.Com_ID, Puser_ID = seeker[0], Res_ID = Make.AddResume(seeker[0], "第二份"), Cr_Stow = 1 });
            }
            Assert.Contains("人才库已经达到上限", browser.Post(Stow, "ver", "rMoreFavorites", "sd", sd));
            Expire(company);
            Assert.Contains("会员已经到期", browser.Post(Stow, "ver", "rMoreFavorites", "sd", sd));
        }

        [Fact]
        public void SearchesResumes()
        {
            Browser browser = LogIn(out zp_Company company);
            string name = Site.Unique("王+"), link = "ResumeDetail.aspx?res_ID=" + Seeker(name)[1] + "\"";
            Assert.Contains(link, browser.Get("/Company/Company_ResumeSearch.aspx?sid=1&joid=1&tid=1&n=" + Uri.EscapeDataString(name)));
            Assert.DoesNotContain(link, browser.Get("/Company/Company_ResumeSearch.aspx?sid=1&joid=3&tid=1&n=" + Uri.EscapeDataString(name)));
        }

        [Fact]
        public void InvitesASeekerWhoSeesTheInvitationAndGetsTheMailOnlyOnceInADay()
        {
            Browser browser = LogIn(out zp_Company company);
            int job = Make.Job(company, "测试工程师");
            string name = Site.Unique("zhao");
            int[] seeker = Seeker(name);
            string page = browser.Get("/Company/Company_AppInterview.aspx?res_ID=" + seeker[1]);
            Assert.Contains(name, page);
            Assert.Contains("value=\"" + job + "\">测试工程师", page);

            string[] form = { "hidper", seeker[0].ToString(), "hidres", seeker[1].ToString(), "selJob", job.ToString(),
                "selJobTxt", Uri.EscapeDataString("测试工程师"), "txtInfo", "", "txtEndTime", DateTime.Now.AddDays(3).ToString("yyyy-MM-dd") };
            Assert.Equal(Ok, browser.Post(Send, form));
            var received = new Bzp_Interview().GetPersonalList(new Mzp_Interview { Person_ID = seeker[0] }).Tables[0];
            Assert.Contains("邀请您参加:<b>\"测试工程师\"</b>的面试", (string)received.Rows[0]["Contents"]);
            Assert.Contains("测试工程师", Site.Mail(name + "@example.com"));
            Assert.Contains("24小时内不能重复", browser.Post(Send, form));

            Assert.Contains(name, browser.Get(ComPage + "comInterviewPage&keys="));
            int sent = Site.Count("select ID from zp_Interview where InType=1 and Company_ID=@id", company.User_ID);
            Assert.Contains("测试工程师", browser.Post("/Ashx/Company/ComInterview.ashx?ver=contentShow", "showid", sent.ToString()));
            Assert.Equal("", LogIn(out zp_Company _).Post("/Ashx/Company/ComInterview.ashx?ver=contentShow", "showid", sent.ToString()));
            Assert.Equal("ok", browser.Get("/Ashx/Company/ComInterview.ashx?ver=deleteInterview&sd=" + sent));
            Assert.Equal(0, Site.CountRows("zp_Interview where InType=1 and Company_ID=@id", company.User_ID));
            Assert.Equal(1, Site.CountRows("zp_Interview where InType=0 and Company_ID=@id", company.User_ID));
        }

        [Fact]
        public void InvitingNeedsApprovalMembershipAndInvitationsLeft()
        {
            int[] seeker = Seeker(Site.Unique("p"));
            string[] form = { "hidper", seeker[0].ToString(), "hidres", seeker[1].ToString(), "selJob", "0", "selJobTxt", "", "txtInfo", "请来面试", "txtEndTime", "2030-01-01" };
            zp_Company company;
            Assert.Contains("未通过审核", LogIn(out company, false).Post(Send, form));

            Browser browser = LogIn(out company);
            for (int i = Bzp_CompanyConfig.Instance.Get(1).Interview.Value; i > 0; i--)
            {
                new Bzp_Interview().Insert_Interview(new Mzp_Interview { Company_ID = company.User_ID, Person_ID = seeker[0], res_ID = -i, EndDate = DateTime.Now, Contents = "" });
            }
            Assert.Contains("次数已经达到上限", browser.Post(Send, form));
            Expire(company);
            Assert.Contains("会员已经到期", browser.Post(Send, form));
        }

        [Fact]
        public void UnlocksAResumesContactsAndCountsIt()
        {
            Browser browser = LogIn(out zp_Company company);
            string name = Site.Unique("孙");
            int[] seeker = Seeker(name);
            string html = browser.Post(Contact, "status", "", "user_id", seeker[0].ToString(), "res_ID", seeker[1].ToString());
            Assert.Contains("手机：</div><div class=\"you\">13912345678", html);
            Assert.Contains(name + "@example.com", html);
            Assert.Equal(1, Site.Count("select ResumeBrowse from zp_RoleIsCount where user_ID=@id", company.User_ID));
            Assert.Equal(seeker[1].ToString(), browser.Cookie("ress_ID"));
        }

        [Fact]
        public void ContactsNeedACompanyLoginApprovalMembershipAndBrowsesLeft()
        {
            int[] seeker = Seeker(Site.Unique("p"));
            string[] form = { "status", "", "user_id", seeker[0].ToString(), "res_ID", seeker[1].ToString() };
            Assert.Contains("请登陆企业账号", new Browser().Post(Contact, form));
            zp_Company company;
            Assert.Contains("未通过审核", LogIn(out company, false).Post(Contact, form));

            Browser browser = LogIn(out company);
            string limit = Bzp_CompanyConfig.Instance.Get(1).ResumeBrowse.ToString();
            Bzp_RoleIsCount.Instance.Update(company.User_ID.ToString(), limit);
            Assert.Contains("浏览次数已经使用完", browser.Post(Contact, form));
            Assert.Equal(limit, Site.Scalar("select ResumeBrowse from zp_RoleIsCount where user_ID=@id", company.User_ID).ToString());
            Expire(company);
            Assert.Contains("会员已经到期", browser.Post(Contact, form));
        }

        [Fact]
        public void ExportsAResumeAsWordAndCountsIt()
        {
            Browser browser = LogIn(out zp_Company company);
            string name = Site.Unique("周");
            int[] seeker = Seeker(name);
            string doc = browser.Get(Export + seeker[1]);
            Assert.Equal("application/vnd.ms-word", browser.ContentType);
            Assert.Contains(name, doc);
            Assert.Contains("13912345678", doc);
            Assert.Equal(1, Site.Count("select ResumeDown from zp_RoleIsCount where user_ID=@id", company.User_ID));
        }

        [Fact]
        public void ExportNeedsApprovalMembershipAndDownloadsLeft()
        {
            int res = Seeker(Site.Unique("p"))[1];
            zp_Company company;
            Assert.Contains("未通过审核", LogIn(out company, false).Get(Export + res));

            Browser browser = LogIn(out company);
            Bzp_RoleIsCount.Instance.UpdateResumeDown(company.User_ID.ToString(), Bzp_CompanyConfig.Instance.Get(1).ResumeDown.Value.ToString());
            Assert.Contains("下载次数已经达到上限", browser.Get(Export + res));
            Expire(company);
            Assert.Contains("会员已经到期", browser.Get(Export + res));
        }
    }
}
