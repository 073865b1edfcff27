using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Job.Common;
using Job.DBUtility;
using zp_Biz;
using zp_Model;
using Xunit;

namespace Job.Tests
{
    /// <summary>The job seeker's resumes, applications, saved jobs, interviews, cover letters and job search.</summary>
    public class PersonalResumeTests
    {
        [Fact]
        public void ASeekerWritesEveryResumeSectionInChineseAndTheEditPageShowsIt()
        {
            Browser b = Seeker(out int uid);
            int rid = Resume(b, "软件工程师<简历>");
            Assert.Equal("基本信息 求职意向 教育背景 ", Save(b, rid, "CheckResume"));

            Assert.Contains("张&lt;三&gt;", BaseInfo(b, rid, "张<三>"));
            Assert.Contains("互联网/电子商务", Save(b, rid, "jobstatus", "CurrentTrade", "3", "CurrentJob", "2", "currentJobLevel", "3", "currentWorkTime", "4",
                "foreignWork", "0", "currentMoney", "8000", "WishTrade", "4", "WishJobSort", "2", "wishJobNature", "7", "WishAddress", "1001", "wishjobMoney", "12000", "wishWorkTime", "3"));
            Assert.Contains("踏实肯干 &amp; &lt;善于沟通&gt;", Save(b, rid, "anchorself", "goalScore", "踏实肯干 & <善于沟通>", "GoalName", "成为架构师"));
            Assert.Contains("熟悉C#和&lt;数据库&gt;", Save(b, rid, "jobskill", "ResSkill", "熟悉C#和<数据库>"));
            Save(b, rid, "languageAdd", "languageName", "2", "languageQuali", "4");
            Assert.Contains("四川大学&lt;华西&gt;", Education(b, rid, "四川大学<华西>"));
            Assert.Contains("成都&amp;某某科技有限公司", Work(b, rid, "成都&某某科技有限公司"));
            Assert.Equal("true", Save(b, rid, "CheckResume"));

            string page = b.Get("/Personal/Personal_Edit.aspx?ResumeID=" + rid);
            foreach (string text in new[] { "软件工程师&lt;简历&gt;", "张&lt;三&gt;", "四川省成都市武侯区", "计算机软件", "主管", "成都市", "踏实肯干 &amp; &lt;善于沟通&gt;", "成为架构师",
                "熟悉C#和&lt;数据库&gt;", "英语", "熟练", "四川大学&lt;华西&gt;", "本科", "成都&amp;某某科技有限公司", "民营企业" })
            {
                Assert.Contains(text, page);
            }
            page = b.Get("/ResumeDetail_" + rid + ".html");
            Assert.Contains("踏实肯干 &amp; &lt;善于沟通&gt;", page);
            Assert.Contains("熟悉C#和&lt;数据库&gt;", page);
            Assert.Equal("1001", Site.Scalar("select WishAddressId from zp_ResumeId where rid=@id", rid.ToString()));
        }

        [Fact]
        public void LanguageEducationAndWorkEntriesAreChangedAndDeleted()
        {
            Browser b = Seeker(out int uid);
            int rid = Resume(b, "简历");
            Save(b, rid, "languageAdd", "languageName", "2", "languageQuali", "4");
            Save(b, rid, "languageAdd", "languageName", "3", "languageQuali", "2");
            Education(b, rid, "四川大学");
            Education(b, rid, "电子科技大学");
            Work(b, rid, "成都甲公司");
            Work(b, rid, "重庆乙公司");
            int[] lan = Ids("rl_ID", "zp_ResumeLanguage", rid), edu = Ids("edu_ID", "zp_Education", rid), exp = Ids("exp_ID", "zp_ResumeJobExperience", rid);
            Browser other = Seeker(out int otherUid);
            int otherRid = Resume(other, "别人的简历");
            Assert.Equal("", Form(other, rid, "resumeName"));
            Assert.Equal("", Form(other, otherRid, "education-" + edu[1]));
            Assert.StartsWith("falsemsg", Save(other, rid, "jobskill", "ResSkill", "别人的技能"));
            Assert.StartsWith("falsemsg", Save(other, otherRid, "work-" + exp[0], "action", "delete"));

            Assert.Contains("<option selected='selected' value='4'>熟练</option>", Form(b, rid, "language-" + lan[0]));
            Assert.Contains("精通", Save(b, rid, "language-" + lan[0], "languageName", "2", "languageQuali", "5"));
            Assert.Equal("True", Save(b, rid, "language-" + lan[1], "action", "delete"));
            string form = Form(b, rid, "education-" + edu[1]);
            Assert.Contains("value='电子科技大学'", form);
            Assert.Contains("西南交通大学", Education(b, rid, "西南交通大学", "education-" + edu[1], TextArea(form, "eduProDes")));
            Assert.Equal("True", Save(b, rid, "education-" + edu[0], "action", "delete"));
            form = Form(b, rid, "work-" + exp[1]);
            Assert.Contains("value='重庆乙公司'", form);
            Assert.Contains("技术部", Work(b, rid, "重庆乙公司", "work-" + exp[1], TextArea(form, "workDescription"), TextArea(form, "wrokDeparture")));
            Assert.Equal("True", Save(b, rid, "work-" + exp[0], "action", "delete"));

            Assert.Equal(new[] { lan[0] }, Ids("rl_ID", "zp_ResumeLanguage", rid));
            Assert.Equal(5, Site.Count("select qua_ID from zp_ResumeLanguage where rl_ID=@id", lan[0]));
            Assert.Equal("西南交通大学|学习软件工程<br />C# &amp; SQL", Site.Scalar("select concat(edu_School, '|', edu_ProRemark) from zp_Education where res_ID=@id", rid));
            Assert.Equal("技术部|开发&lt;招聘&gt;网站<br />维护|个人发展<br />回成都", Site.Scalar("select concat(exp_Part, '|', exp_Des, '|', exp_Reason) from zp_ResumeJobExperience where res_ID=@id", rid));
            Assert.Equal(1, Ids("exp_ID", "zp_ResumeJobExperience", rid).Length);
        }

        [Fact]
        public void MyResumesAreListedRefreshedAndDeletedOnlyByTheirOwner()
        {
            int otherUid;
            Browser b = Seeker(out int uid);
            int rid = Resume(b, "我的第一份简历");
            int other = Resume(Seeker(out otherUid), "别人的简历");
            Assert.Contains("我的第一份简历", b.Get("/Personal/Personal_MyResume.aspx"));

            Site.Scalar("update zp_Resume set res_EditTime=@t where res_ID in (@id,@o)", new SqlParameter("@t", new DateTime(2020, 1, 1, 15, 33, 7)), new SqlParameter("@id", rid), new SqlParameter("@o", other));
            Assert.Contains("<span id='editTime-" + rid + "'>2020/1/1 15:33:07", b.Get("/Personal/Personal_MyResume.aspx"));
            Assert.Matches(@"^\d{4}/\d+/\d+ \d\d:\d\d:\d\d$", b.Post("/Personal/ajax/PersonalAjax.ashx", "operation", "resumeRefresh", "ResumeId", rid.ToString()));
            Assert.Equal(DateTime.Now.Year, Convert.ToDateTime(Site.Scalar("select res_EditTime from zp_Resume where res_ID=@id", rid)).Year);
            Assert.Equal("Flase", b.Post("/Personal/ajax/PersonalAjax.ashx", "operation", "resumeRefresh", "ResumeId", other.ToString()));
            Assert.Equal("False", new Browser().Post("/Personal/ajax/PersonalAjax.ashx", "operation", "resumeRefresh", "ResumeId", rid.ToString()));
            Assert.Equal(2020, Convert.ToDateTime(Site.Scalar("select res_EditTime from zp_Resume where res_ID=@id", other)).Year);

            b.Get("/Personal/Personal_DeleteMyResume.aspx?ResumeID=" + other);
            Assert.Equal("/Personal/Personal_Error.aspx", b.Location.AbsolutePath);
            Assert.Single(Ids("res_ID", "zp_Resume", other));
            b.Get("/Personal/Personal_Edit.aspx?ResumeID=" + other);
            Assert.Equal("/Personal/Personal_Error.aspx", b.Location.AbsolutePath);
            Assert.Contains("Personal_MyResume.aspx", b.Get("/Personal/Personal_DeleteMyResume.aspx?ResumeID=" + rid));
            Assert.Empty(Ids("res_ID", "zp_Resume", rid));
        }

        [Fact]
        public void TheOwnerExportsTheResumeAsAWordFileInGb2312()
        {
            int otherUid;
            Browser b = Seeker(out int uid);
            int rid = Resume(b, "导出的简历");
            BaseInfo(b, rid, "李雷");
            Save(b, rid, "jobskill", "ResSkill", "会说四川话");

            string doc = b.Get("/Personal/ExportResume.aspx?res_ID=" + rid);
            Assert.Equal("application/vnd.ms-word", b.ContentType);
            Assert.Contains("李雷", doc);
            Assert.Contains("会说四川话", doc);
            Assert.Contains("简历名称：导出的简历", doc);
            Assert.Equal("操作非法!", Seeker(out otherUid).Get("/Personal/ExportResume.aspx?res_ID=" + rid));
            Assert.Equal("您没有登陆!", new Browser().Get("/Personal/ExportResume.aspx?res_ID=" + rid));
            b.Get("/Personal/ExportResume.aspx?res_ID=0");
            Assert.Equal("/Error.aspx?id=1", b.Location.PathAndQuery);
        }

        [Fact]
        public void ApplyingWithAResumeAndLetterReachesTheCompanysReceivedApplications()
        {
            zp_Company company = Make.Company();
            string jobName = Site.Unique("职位");
            int rel = Make.Job(company, jobName);
            Browser b = Seeker(out int uid);
            int rid = Resume(b, "应聘用<简历>");
            BaseInfo(b, rid, "王五");
            new zp_JobLetterBiz().Insert_JobLetter(new zp_JobLetter { User_ID = uid, Jl_Title = "致贵公司", Jl_Content = "您好", Jl_Time = DateTime.Now.ToString("yyyy-MM-dd") });
            string jl = Site.Scalar("select jl_ID from zp_JobLetter where user_ID=@id", uid).ToString();
            string url = "/Personal/Personal_ToApply.aspx?cid=" + company.Com_ID + "&rid=" + rel;

            string page = b.Get(url);
            Assert.Contains(jobName, page);
            Assert.Contains("应聘用&lt;简历&gt;", page);
            Assert.Contains("请选择简历", b.PostBack(url));
            Assert.Equal(0, Site.CountRows("zp_JobApply where user_ID=@id", uid));

            Assert.Contains("申请成功", b.PostBack(url, "checkedResume", rid.ToString(), "ddlLetter", jl));
            Assert.Equal(rel, Site.Count("select rel_ID from zp_JobApply where user_ID=@id", uid));
            int total, pages;
            var rows = new zp_CompanyResumeBiz().GetComResPage("8", "1", company.User_ID.ToString(), "", "-1", "1", "1", out total, out pages).Tables[0];
            Assert.Equal(1, total);
            Assert.Equal("王五", rows.Rows[0]["ub_Name"]);
            Assert.Equal("应聘用<简历>", rows.Rows[0]["res_Name"]);
            Assert.Equal("致贵公司", rows.Rows[0]["jl_Title"]);
            Assert.Contains(jobName, b.Get("/Personal/Personal_JobAppList.aspx"));
        }

        [Fact]
        public void ApplicationsAreListedEightAPageAndDeleted()
        {
            zp_Company company = Make.Company();
            Browser b = Seeker(out int uid);
            foreach (string name in new[] { "职位甲", "职位乙" })
            {
                new zp_JobApplyBiz().Insert_JobApply(new zp_JobApply { User_ID = uid, Cuser_ID = company.User_ID, Rel_ID = Make.Job(company, name) });
            }
            string page = b.Get("/Personal/Personal_JobAppList.aspx");
            Assert.Contains("职位甲", page);
            Assert.Contains("职位乙", page);
            Assert.Contains("<span id=\"labNumber\">2</span>", page);

            string link = Regex.Match(page, "href=\"(Personal_Delete[^\"]+)\"").Groups[1].Value;
            Assert.StartsWith("Personal_DeleteJobAppList.aspx?ja_ID=", link);
            b.Get("/Personal/" + link);
            Assert.Equal("/Personal/Personal_JobAppList.aspx", b.Location.AbsolutePath);
            Assert.Equal(1, Site.CountRows("zp_JobApply where user_ID=@id", uid));
            Assert.Contains("id='hidTotalCount' value='1'", b.Get("/Personal/ajax/ListPage.ashx?ver=applypage&page=1"));
        }

        [Fact]
        public void JobsAreSavedListedAndUnsaved()
        {
            zp_Company company = Make.Company();
            int r1 = Make.Job(company, "收藏职位一"), r2 = Make.Job(company, "收藏职位二");
            Browser b = Seeker(out int uid);
            string one = "/Ashx/Job/JobInfo.aspx?ver=jFavorites&cuser_ID=" + company.User_ID + "&rel_ID=" + r1;
            Assert.Equal("0", new Browser().Get(one));
            Assert.Equal("ok", b.Get(one));
            Assert.Equal("ok", b.Post("/Ashx/Job/JobInfo.aspx?ver=jMoreFavorites", "sd",
                "[{\"Cuser_ID\":" + company.User_ID + ",\"Rel_ID\":" + r1 + "},{\"Cuser_ID\":" + company.User_ID + ",\"Rel_ID\":" + r2 + "}]"));
            Assert.Equal(2, Site.CountRows("zp_JobStow where user_ID=@id", uid));

            string page = b.Get("/Personal/Personal_JobFavorite.aspx");
            Assert.Contains("收藏职位一", page);
            Assert.Contains("收藏职位二", page);
            Assert.Contains("id='hidTotalCount' value='2'", b.Get("/Personal/ajax/ListPage.ashx?ver=Favoritepage&page=1"));
            b.Get("/Personal/" + Regex.Match(page, "href=\"(Personal_DeleteJobFavorite[^\"]+)\"").Groups[1].Value);
            Assert.Equal("/Personal/Personal_JobFavorite.aspx", b.Location.AbsolutePath);
            Assert.Equal(1, Site.CountRows("zp_JobStow where user_ID=@id", uid));
        }

        [Fact]
        public void AnInterviewACompanySentIsShownAndDeletedByItsSeekerOnly()
        {
            zp_Company company = Make.Company();
            int rel = Make.Job(company, "面试职位");
            int otherUid;
            Browser b = Seeker(out int uid);
            // As the company's invite endpoint (ComInterview.ashx comSendInterview) writes it.
            new Bzp_Interview().Insert_Interview(new Mzp_Interview { Person_ID = uid, Company_ID = company.User_ID, EndDate = DateTime.Now.AddDays(3), Contents = "请周一来面试", Rel_ID = rel });

            Assert.Contains(company.Com_Name, b.Get("/Personal/Personal_Interview.aspx"));
            string list = b.Get("/Personal/ajax/ListPage.ashx?ver=interpage&page=1");
            Assert.Contains("面试职位", list);
            Assert.Contains("请周一来面试", list);
            object id = Site.Scalar("select ID from zp_Interview where InType=0 and Person_ID=@id", uid);
            Browser other = Seeker(out otherUid);
            other.Get("/Personal/Personal_DeleteInterview.aspx?ID=" + id);
            Assert.Equal("/Error.aspx?id=8", other.Location.PathAndQuery);
            Assert.Equal(1, Site.CountRows("zp_Interview where InType=0 and Person_ID=@id", uid));
            b.Get("/Personal/Personal_DeleteInterview.aspx?ID=" + id);
            Assert.Equal("/Personal/Personal_Interview.aspx", b.Location.AbsolutePath);
            Assert.Equal(0, Site.CountRows("zp_Interview where InType=0 and Person_ID=@id", uid));

            var visitor = new Browser();
            visitor.Get("/Personal/Personal_Interview.aspx");
            Assert.Equal("/Personal/Personal_Login.aspx", visitor.Location.AbsolutePath);
        }

        [Fact]
        public void CoverLettersAreWrittenChangedAndDeleted()
        {
            int otherUid;
            Browser b = Seeker(out int uid);
            Assert.Contains("求职信一", b.PostBack("/Personal/Personal_Letter.aspx", "txtTitle", "求职信一", "txtContent", "您好：\n我想应聘C# & <SQL>。", "ImageButton1.x", "1", "ImageButton1.y", "1"));
            string jl = Site.Scalar("select jl_ID from zp_JobLetter where user_ID=@id", uid).ToString();
            Assert.Equal("您好：<br />我想应聘C# &amp; &lt;SQL&gt;。", Site.Scalar("select jl_Content from zp_JobLetter where jl_ID=@id", jl));
            b.PostBack("/Personal/Personal_Letter.aspx", "txtTitle", "", "txtContent", "没有标题", "ImageButton1.x", "1", "ImageButton1.y", "1");
            Assert.Equal(1, Site.CountRows("zp_JobLetter where user_ID=@id", uid));

            string update = "/Personal/Personal_Letter.aspx?action=update&jl_ID=" + jl;
            Browser other = Seeker(out otherUid);
            other.Get(update);
            Assert.Equal("/Personal/Personal_Error.aspx", other.Location.AbsolutePath);
            string page = b.Get(update);
            Assert.Equal("您好：\n我想应聘C# & <SQL>。", TextArea(page, "txtContent"));
            Assert.Contains("Personal_LeftManagement1_btnExit\" href=\"javascript:__doPostBack(", page);
            Assert.Contains("求职信二", b.PostBack(update, "txtTitle", "求职信二", "txtContent", "您好", "ImageButton1.x", "1", "ImageButton1.y", "1"));
            Assert.Equal("求职信二", Site.Scalar("select jl_Title from zp_JobLetter where jl_ID=@id", jl));
            b.Get("/Personal/Personal_Letter.aspx?action=delete&jl_ID=" + jl);
            Assert.Equal(0, Site.CountRows("zp_JobLetter where user_ID=@id", uid));
        }

        [Fact]
        public void MemberJobSearchFiltersByCategorySortAndKeyword()
        {
            string name = Site.Unique("搜索职位");
            Make.Job(Make.Company(), name);
            Browser b = Seeker(out int uid);
            Assert.Contains(name, b.Get("/Personal/WorkSearch.aspx?joid=2&sid=2&d=4&n=" + Uri.EscapeDataString(name)));
            Assert.DoesNotContain(name, b.Get("/Personal/WorkSearch.aspx?joid=2&sid=3&d=0&n=" + Uri.EscapeDataString(name)));
            Assert.DoesNotContain(name, b.Get("/Personal/WorkSearch.aspx?joid=1&sid=1&d=0&n=" + Uri.EscapeDataString(name + "无")));
        }

        /// <summary>A seeker registered as registration does (zp_UserBiz.User_RegisterPer), logged in through the login endpoint.</summary>
        private static Browser Seeker(out int uid)
        {
            string name = Site.Unique("p");
            uid = Make.Seeker(name);
            return Make.LogIn("personalLogin", name);
        }

        private static string Save(Browser b, int rid, string operation, params string[] fields)
        {
            return b.Post("/Personal/ajax/EditResumeSave.ashx", new[] { "operation", operation, "ResumeId", rid == 0 ? "" : rid.ToString() }.Concat(fields).ToArray());
        }

        private static string Form(Browser b, int rid, string operation)
        {
            return b.Post("/Personal/ajax/EditResume.ashx", "operation", operation, "ResumeId", rid.ToString());
        }

        private static int Resume(Browser b, string name)
        {
            return int.Parse(Regex.Match(Save(b, 0, "resumeName", "txtResumeName", name), "id='addresid' type='hidden' value='(\\d+)'").Groups[1].Value);
        }

        private static string BaseInfo(Browser b, int rid, string name)
        {
            return Save(b, rid, "baseInfo", "UserName", name, "UserSex", "0", "Marriage", "2", "UserBirthday", "1990-05-01", "UserHight", "175", "Countrylevel", "中国",
                "selEthnic", "1", "currentAreaS", "1000", "currentAreaC", "1001", "currentAreaX", "1003", "accountAreaS", "1000", "accountAreaC", "1014", "accountAreaX", "",
                "IdcardType", "1", "IdcardCode", "510100199005010011", "Education", "6", "GraduationTime", "2012-07-01", "PoliticalFace", "1",
                "Mobilehones", "13800000000", "Telephone", "028-88888888", "PostCode", "610000", "AddressInfo", "成都市武侯区");
        }

        private static string Education(Browser b, int rid, string school, string operation = "addeducationsave", string des = "学习软件工程\nC# & SQL")
        {
            return Save(b, rid, operation, "eduBeginTime", "2008-09-01", "eduEndTime", "2012-07-01", "eduSchoolName", school, "eduSchoolAddress", "成都",
                "eduProfessionalType", "2", "eduProfessionalName", "计算机科学与技术", "eduQua", "6", "eduProDes", des);
        }

        private static string Work(Browser b, int rid, string company, string operation = "addworksave", string des = "开发<招聘>网站\n维护", string reason = "个人发展\n回成都")
        {
            return Save(b, rid, operation, "workBeginTime", "2012-08", "workEndTime", "2020-12", "workCompany", company, "wordIndustry", "3", "workTrade", "3",
                "workScale", "3", "workAddress", "成都", "workDept", operation == "addworksave" ? "研发部" : "技术部", "workPostName", "软件工程师",
                "workDescription", des, "wrokDeparture", reason);
        }

        /// <summary>The text a browser shows in the page's textarea of that name.</summary>
        private static string TextArea(string page, string name)
        {
            return System.Net.WebUtility.HtmlDecode(Regex.Match(page, "<textarea[^>]* name=['\"]" + name + "['\"][^>]*>\r?\n?([^<]*)</textarea>").Groups[1].Value);
        }

        private static int[] Ids(string column, string table, int rid)
        {
            var ds = SqlHelper.Query("select " + column + " from " + table + " where res_ID=@id order by " + column, new SqlParameter("@id", rid));
            return ds.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray();
        }
    }
}
