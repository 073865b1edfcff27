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
    /// <summary>The public site: home page, news, job fairs, content pages, messages, password mail and lookups.</summary>
    public class PublicSiteTests
    {
        [Fact]
        public void HomePageShowsNewsJobFairsLinksFeaturedCompaniesAndTradeTabs()
        {
            string news = News(41, "首页新闻"), guide = News(46, "求职宝典"), tab = News(42, "职场指南");
            string fair = Fair(5, "首页招聘会", DateTime.Now.AddYears(3), 0);
            string link = Site.Unique("首页链接");
            new Bzp_Link().Add(new Mzp_Link { L_Name = link, L_Http = "http://example.com/", ImgUrl = "", IsIndex = 1 });
            zp_Company company = Make.Company();
            int job = Make.Job(company, "首页职位");
            new zp_CompanyBiz().RelTJ(company.Com_ID.ToString(), "1");
            company.Trade_ID = 2;
            new zp_CompanyBiz().Update_Company(company);

            string page = new Browser().Get("/Index.aspx");
            foreach (string guid in new[] { news, guide, tab })
                Assert.Contains("/zhichang/Show_" + guid + ".html", page);
            Assert.Contains("/zhaopinhui/Show_" + fair + ".html", page);
            Assert.Contains(">" + link + "</a>", page);
            Assert.Equal(2, Regex.Matches(page, "/Job/Job_CompanyDetail_" + company.Com_ID + "\\.html").Count);
            Assert.Contains("/Job/Job_JobDetail_" + job + ".html", page);
            Assert.Contains("<a href=\"/Job/Job_SearchJobSort_2.html\" title=\"软件工程师\"", page);
        }

        [Fact]
        public void NewsShowsOnItsHomeAndPagedListAndItsPageRaisesTheCount()
        {
            string guid = News(43, "面试新闻", "<p>面试正文</p>");
            var browser = new Browser();
            Assert.Contains("/zhichang/Show_" + guid + ".html", browser.Get("/zhichang/zhichang_Index.aspx"));
            Assert.Contains("/zhichang/Show_" + guid + ".html", browser.Get("/zhichang/List_43.html"));

            string page = browser.Get("/zhichang/Show_" + guid + ".html");
            Assert.Contains("<p>面试正文</p>", page);
            Assert.Contains("<a id=\"clickCount\">1</a>", page);
            browser.Get("/zhichang/Show_" + guid + ".html");
            Assert.Equal(2, Site.Count("select Info_Count from zp_Info where GuID=@id", guid));

            string oldest = News(44, "旧闻", "", new DateTime(2001, 1, 1));
            for (int i = 0; i < 15; i++) News(44, "简历新闻" + i);
            string first = browser.Get("/zhichang/List_44.html");
            Assert.DoesNotContain(oldest, first.Substring(0, first.IndexOf("<h2>热门资讯</h2>")));
            Assert.Contains("ListPage_44_2.html", first);
            Assert.Contains("/zhichang/Show_" + oldest + ".html", browser.Get("/zhichang/ListPage_44_2.html"));
        }

        [Fact]
        public void JobFairsShowOnTheirHomeAndListAndTheirPageRaisesTheCount()
        {
            string top = Fair(5, "综合招聘会", new DateTime(2002, 3, 4, 9, 30, 0), 1);
            string other = Fair(7, "校园招聘会", DateTime.Now.AddDays(10), 0);
            string noKind = Fair(999, "招聘会", DateTime.Now.AddDays(10), 0);
            var browser = new Browser();
            string home = browser.Get("/zhaopinhui/Index.aspx");
            Assert.Contains("地点：会展中心", browser.Get("/zhaopinhui/Show_" + noKind + ".html"));
            Assert.Contains("时间：2002年03月04日 9 时 30 分", home);
            Assert.Contains("/zhaopinhui/Show_" + other + ".html", home);
            Assert.Contains("/zhaopinhui/Show_" + top + ".html", browser.Get("/zhaopinhui/List_5.html"));

            string page = browser.Get("/zhaopinhui/Show_" + top + ".html");
            Assert.Contains("地点：会展中心", page);
            Assert.Contains("<a id=\"clickCount\">1</a>", page);
            Assert.Equal(1, Site.Count("select z_Count from zp_ZhaoPinHui where G_ID=@id", top));
        }

        [Fact]
        public void ServicePagesShowTheContentOfTheirKindAndTheFirstByDefault()
        {
            var browser = new Browser();
            string first = browser.Get("/Services/Index.aspx");
            Assert.Contains("<h2>关于我们</h2>", first);
            Assert.Contains("提供职位发布", first);
            Assert.Contains("<li class=\"FirstNav\"><b></b><a href=\"/Services/Index_1.html\">", first);
            string terms = browser.Get("/Services/Index_3.html");
            Assert.Contains("<h2>服务条款</h2>", terms);
            Assert.Contains("不得发布虚假招聘信息", terms);
        }

        [Fact]
        public void LinkPageListsTheLinksThatAreNotOnTheHomePage()
        {
            string shown = Site.Unique("友情链接"), home = Site.Unique("首页链接");
            new Bzp_Link().Add(new Mzp_Link { L_Name = shown, L_Http = "http://example.org/", ImgUrl = "", IsIndex = 0 });
            new Bzp_Link().Add(new Mzp_Link { L_Name = home, L_Http = "http://example.net/", ImgUrl = "", IsIndex = 1 });
            string page = new Browser().Get("/Link.aspx");
            Assert.Contains(">" + shown + "</a>", page);
            Assert.DoesNotContain(home, page);
        }

        [Fact]
        public void MobileHomeAndNotFoundPage()
        {
            var browser = new Browser();
            Assert.Contains("<h2>手机版</h2>", browser.Get("/_3G/Index.aspx"));
            Assert.Contains("您访问的页面不存在", browser.Get("/_404.aspx"));
            Assert.Equal(404, (int)browser.Status);
        }

        [Fact]
        public void MessageWithTheRightCaptchaIsStoredAndAWrongOneRefused()
        {
            string title = Site.Unique("留言");
            var browser = new Browser();
            string code = browser.CheckCode();
            string wrong = browser.PostBack("/Message/Index.aspx", "txtName", "李四", "txtTitle", title, "txtareContent", "建议", "txtCode", code == "0000" ? "1111" : "0000", "Button1", "提交留言");
            Assert.Contains("验证码错误", wrong);
            Assert.Equal(0, Site.CountRows("zp_Message where Title=@id", title));

            string done = browser.PostBack("/Message/Index.aspx", "txtName", "李四", "txtPhone", "13800000000", "txtEmail", "li@example.com",
                "txtTitle", title, "txtareContent", "希望增加职位", "txtCode", code, "Button1", "提交留言");
            Assert.Contains("提交成功", done);
            Assert.Equal("希望增加职位", Site.Scalar("select Content from zp_Message where Title=@t and UName=@n", new SqlParameter("@t", title), new SqlParameter("@n", "李四")));
        }

        [Fact]
        public void LogoutClearsTheLoginCookiesAndGoesHome()
        {
            zp_Company company = Make.Company();
            Browser browser = Make.LogIn("companyLogin", company.Com_Name.Substring(4));
            Assert.Equal(company.User_ID.ToString(), browser.Cookie("UserID"));
            browser.Get("/Logout.aspx");
            Assert.Equal("/Index.aspx", browser.Location.AbsolutePath);
            Assert.Equal(System.Net.HttpStatusCode.OK, browser.Status);
            Assert.Equal("", browser.Cookie("UserID") + browser.Cookie("UserName") + browser.Cookie("UserRole") + browser.Cookie("UserType"));
        }

        [Fact]
        public void RecommendingAJobMailsTheFriendAndAWrongCaptchaIsRefused()
        {
            string friend = Site.Unique("friend+") + "@example.com", job = Site.Unique("C++推荐职位");
            int rel = Make.Job(Make.Company(), job);
            var browser = new Browser();
            string page = browser.Get("/Job/Job_JobDetail_" + rel + ".html");
            Assert.Contains("recommendYouFriends", page);
            Assert.Contains("'&email=' + encodeURIComponent(v('recEmail'))", page);
            string code = browser.CheckCode(), mail = "/Ashx/Mail.aspx?ver=recommendYouFriends";
            Assert.Equal("验证码错误!", browser.Post(mail, "code", code == "0000" ? "1111" : "0000", "email", friend, "username", "王五", "info", job));
            // The page encodes email and info twice, as the handler decodes them once more.
            Assert.Equal("ok", browser.Post(mail, "code", browser.CheckCode(), "email", Uri.EscapeDataString(friend), "username", "王五", "info", Uri.EscapeDataString("<a href=\"/Job/Job_JobDetail_" + rel + ".html\">" + job + "</a>")));
            Assert.Contains(job, Site.Mail(friend));
        }

        [Fact]
        public void PasswordRequestMailsANewPasswordThatLogsInAndAWrongEmailIsRefused()
        {
            string name = Site.Unique("per"), email = name + "@example.com";
            int userId = Make.Seeker(name, email);
            var browser = new Browser();

            string refused = browser.PostBack("/PassWordGet.aspx", "txtName", name, "txtEmiail", "other@example.com", "__EVENTTARGET", "btnOk");
            Assert.Contains("你输入的E-Mail信息不匹配", refused);
            Assert.Equal("ok", browser.Post("/Ashx/UserLogin.aspx", "ver", "personalLogin", "txtUsername", name, "txtPassword", Make.Password));

            string sent = browser.PostBack("/PassWordGet.aspx", "txtName", name, "txtEmiail", email, "__EVENTTARGET", "btnOk");
            Assert.Contains("密码找回成功", sent);
            string mail = Site.Mail(email);
            string password = Regex.Match(mail, "新密码是：(\\d+)").Groups[1].Value;
            Assert.Contains("尊敬的" + name, mail);
            Assert.NotEqual("", password);
            Assert.NotEqual("ok", new Browser().Post("/Ashx/UserLogin.aspx", "ver", "personalLogin", "txtUsername", name, "txtPassword", Make.Password));
            Assert.Equal("ok", new Browser().Post("/Ashx/UserLogin.aspx", "ver", "personalLogin", "txtUsername", name, "txtPassword", password));
        }

        [Fact]
        public void MainHandlerAnswersJobsAndJobSorts()
        {
            var browser = new Browser();
            string jobs = browser.Get("/Ashx/Main.ashx?MainTy=JobZy");
            Assert.Contains("PopFunSort('3','" + Uri.EscapeDataString("销售/市场").ToLower() + "')", jobs);
            Assert.Contains("')\\\">销售/市场</a>", jobs);
            Assert.Contains("{\"sort_ID\":2,\"sort_Name\":\"软件工程师\",\"job_id\":2}", browser.Post("/Ashx/Main.ashx?MainTy=JobSort", "jobid", "2"));
            Assert.Equal("{\"success\":true,\"list\":[]}", browser.Post("/Ashx/Main.ashx?MainTy=JobSort", "jobid", "999"));
        }

        [Fact]
        public void CommonRequestAnswersTheCascadingLookups()
        {
            var browser = new Browser();
            string q = "/Ashx/Comm/CommonRequest.aspx?ver=";
            Assert.Contains("\"city_Name\":\"成都市\",\"ParentID\":1000", browser.Get(q + "verArea&pid=1000"));
            Assert.Equal("[]", browser.Get(q + "verArea&pid=abc"));
            Assert.Contains("{\"pro_ID\":3,\"pro_Name\":\"民营企业\"}", browser.Get(q + "verProperty"));
            Assert.Contains("{\"trade_ID\":\"2\",\"trade_Name\":\"计算机/互联网\",\"data\":[{\"trade_ID\":\"3\",\"trade_Name\":\"计算机软件\"}", browser.Get(q + "verCalling"));
            Assert.Contains("{\"city_id\":\"1002\",\"city_name\":\"锦江区\"}", browser.Get(q + "jobAreaCity&pid=1001"));
            Assert.Contains("{\"job_id\":\"7\", \"job_name\":\"餐饮/服务\"}", browser.Get(q + "jobVocational"));
            Assert.Equal("[{\"sort_id\":\"13\", \"sort_name\":\"服务员\"},{\"sort_id\":\"14\", \"sort_name\":\"厨师\"}]", browser.Get(q + "jobSort&pid=7"));
            Assert.Equal("[]", browser.Get(q + "jobSort&pid=999"));
        }

        /// <summary>A news item through Bzp_Info.Add as the back office adds one; returns its GuID.</summary>
        private static string News(int kind, string title, string body = "", DateTime? date = null)
        {
            title = Site.Unique(title);
            new Bzp_Info().Add(new Mzp_Info { Info_Title = title, Info_Body = body, Info_Type = kind.ToString(), Info_People = "编辑", Info_CreateDate = date ?? DateTime.Now, Info_Get = "本站", Img_Url = "" });
            return (string)Site.Scalar("select GuID from zp_Info where Info_Title=@id", title);
        }

        /// <summary>A job fair through Bzp_ZhaoPinHui.Add as the back office adds one; returns its G_ID.</summary>
        private static string Fair(int kind, string title, DateTime date, int isTop)
        {
            title = Site.Unique(title);
            new Bzp_ZhaoPinHui().Add(new Mzp_ZhaoPinHui { Title = title, z_Date = date, z_Address = "会展中心", z_Bus = "1路", z_Content = "<p>欢迎参加</p>", z_Img = "", z_IsTop = isTop, zp_Type = kind });
            return (string)Site.Scalar("select G_ID from zp_ZhaoPinHui where Title=@id", title);
        }

    }
}
