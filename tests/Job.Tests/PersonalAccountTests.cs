using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Job.Common;
using zp_Biz;
using zp_Model;
using Xunit;

namespace Job.Tests
{
    /// <summary>The job seeker's account: register, log in and out, member home, basic information, photo, password.</summary>
    public class PersonalAccountTests
    {
        /// <summary>A seeker made through zp_UserBiz.User_RegisterPer, logged in through the login endpoint.</summary>
        private static Browser Seeker(out string name, out int userId)
        {
            name = Site.Unique("张");
            userId = Make.Seeker(name, name.Substring(1) + "@example.com");
            return Make.LogIn("personalLogin", name);
        }

        private static string Login(Browser browser, string name, string password)
        {
            return browser.Post("/Ashx/UserLogin.aspx?ver=personalLogin", "txtUsername", name, "txtPassword", password, "chk", "false");
        }

        private static object UserColumn(string column, string name)
        {
            return Site.Scalar("select " + column + " from zp_User where user_Name=@id", name);
        }

        [Fact]
        public void RegisterMakesTheSeekerLogsItInAndShowsRegisterOk()
        {
            var browser = new Browser();
            string name = Site.Unique("王"), email = name.Substring(1) + "@example.com";
            string page = browser.PostBack("/Personal/Personal_Register.aspx", "txtUserName", name, "txtPassword", "pw1234", "txtEmail", email, "btnRegister", "注册");

            Assert.EndsWith("/Personal/RegisterOK.aspx", browser.Location.AbsolutePath);
            Assert.Contains(name, page);
            Assert.Contains(email, page);
            Assert.Equal(SoftClass.Instance.MD5("pw1234"), UserColumn("user_Pwd", name));
            Assert.Equal(0, Convert.ToInt32(UserColumn("user_Type", name)));
            Assert.Equal(UserColumn("user_ID", name).ToString(), browser.Cookie("UserID"));
            Assert.Equal(name, browser.Cookie("UserName"));
            Assert.Equal("0", browser.Cookie("UserType"));
        }

        [Fact]
        public void RegisterRefusesATakenNameOrEmailAndTheChecksSayWhichIsTaken()
        {
            string name, other = Site.Unique("李");
            int userId;
            Seeker(out name, out userId);
            string email = name.Substring(1) + "@example.com";
            var browser = new Browser();

            string page = browser.PostBack("/Personal/Personal_Register.aspx", "txtUserName", name, "txtPassword", "pw1234", "txtEmail", other + "@example.com", "btnRegister", "注册");
            Assert.Contains("注册失败", page);
            page = browser.PostBack("/Personal/Personal_Register.aspx", "txtUserName", other, "txtPassword", "pw1234", "txtEmail", email, "btnRegister", "注册");
            Assert.Contains("注册失败", page);
            Assert.Equal(1, Site.Count("select count(*) from zp_User where user_Name=@n or user_Email=@e", new SqlParameter("@n", name), new SqlParameter("@e", email)));
            Assert.Null(UserColumn("user_ID", other));
            Assert.Equal("", browser.Cookie("UserID"));

            Assert.Equal("You", browser.Get("/Search.ashx?Name=" + Uri.EscapeDataString(name)));
            Assert.Equal("Wu", browser.Get("/Search.ashx?Name=" + Uri.EscapeDataString(other)));
            Assert.Equal("Duan", browser.Get("/Search.ashx"));
            Assert.Equal("1", browser.Get("/Ashx/Main.ashx?MainTy=Email&emName=" + Uri.EscapeDataString(email)));
            Assert.Equal("2", browser.Get("/Ashx/Main.ashx?MainTy=Email&emName=" + Uri.EscapeDataString(other + "@example.com")));
        }

        [Fact]
        public void LoginPagePostsToTheEndpointWhichRefusesAWrongPasswordAndALockedAccount()
        {
            string name;
            int userId;
            Seeker(out name, out userId);
            var browser = new Browser();
            string page = browser.Get("/Personal/Personal_Login.aspx");
            Assert.Contains("/Ashx/UserLogin.aspx?ver=personalLogin", page);
            Assert.Contains("name=\"txtUsername\"", page);

            Assert.Equal("登陆失败,用户名或密码错误!", Login(browser, name, "wrong"));
            Assert.Equal("", browser.Cookie("UserID"));
            new Bzp_User().IsLock(userId.ToString(), "1");
            Assert.Equal("您的账号因故已经锁定，如有疑问请联系在线客服!", Login(browser, name, Make.Password));
            Assert.Equal("", browser.Cookie("UserID"));
        }

        [Fact]
        public void MemberHomeShowsTheAccountResumesSavedJobsAndNewestJobs()
        {
            var browser = Seeker(out string name, out int userId);
            string resumeId = new zp_ResumeBiz().Add_ResumeName1(new zp_Resume { Res_Name = "我的简历<" + name + ">", User_ID = userId, Res_State = 1 });
            zp_Company company = Make.Company();
            string job = Site.Unique("会计");
            int relId = Make.Job(company, job);
            new zp_JobStowBiz().Insert_JobStow(new zp_JobStow { User_ID = userId, Cuser_ID = company.User_ID, Rel_ID = relId });
            new zp_JobApplyBiz().Insert_JobApply(new zp_JobApply { User_ID = userId, Cuser_ID = company.User_ID, Rel_ID = relId });

            string page = browser.Get("/Personal/Personal_Management.aspx");
            Assert.Contains(name.Substring(1) + "@example.com", page);
            Assert.Contains("我的简历&lt;" + name + "&gt;", page);
            Assert.Contains("ResumeID=" + resumeId, page);
            Assert.Contains("职位-" + job + "</span><span>收藏时间-", page);
            Assert.Contains("职位-" + job + "</span><span>申请时间-", page);
            Assert.Contains("Job_JobDetail_" + relId + ".html", page);

            var stranger = new Browser();
            stranger.Get("/Personal/Personal_Management.aspx");
            Assert.EndsWith("/Personal/Personal_Login.aspx", stranger.Location.AbsolutePath);
        }

        [Fact]
        public void BasicInformationSavesInChineseThroughTheAjaxEndpointAndShowsAgain()
        {
            var browser = Seeker(out string name, out int userId);
            Assert.Contains("name='GraduationTime' class='Wdate text1'  type='text' value=''", browser.Get("/Personal/Personal_AccountBasic.aspx"));
            string cities = browser.Get("/Ashx/Comm/CommonRequest.aspx?ver=verArea&pid=1000");
            Assert.Contains("\"city_Name\":\"成都市\"", cities);

            string answer = browser.Post("/Personal/ajax/PersonalAjax.ashx", "operation", "editBasicInfo", "UserName", "李<小龙>", "UserSex", "1",
                "Marriage", "2", "UserBirthday", "1990-05-06", "UserHight", "175", "Countrylevel", "中国", "currentAreaS", "1000", "currentAreaC", "1001",
                "currentAreaX", "", "accountAreaS", "1100", "accountAreaC", "", "accountAreaX", "", "IdcardType", "1", "IdcardCode", "510101199005060011",
                "Education", "6", "GraduationTime", "2012-07-01", "PoliticalFace", "2", "Mobilehones", "13800000000", "Telephone", "028-1234567",
                "PostCode", "610000", "AddressInfo", "成都市武侯区'A'座");
            Assert.Equal("True", answer);
            Assert.Equal("李<小龙>", Site.Scalar("select ub_Name from zp_UserBasicInfo where user_ID=@id", userId));

            string page = browser.Get("/Personal/Personal_AccountBasic.aspx");
            Assert.Contains("value='李&lt;小龙&gt;'", page);
            Assert.Contains("value='成都市武侯区&#39;A&#39;座'", page);
            Assert.Contains("value='1990-05-06'", page);
            Assert.Contains("<option value='1001' selected='selected'>成都市</option>", page);
            Assert.Contains("李&lt;小龙&gt;", browser.Get("/Personal/Personal_Management.aspx"));
        }

        [Fact]
        public void PhotoUploadSavesTheImageShowsItAndSavesThePublicFlag()
        {
            var browser = Seeker(out string name, out int userId);
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3, 4 };
            string page = PostPhoto(browser, "btupload", "my photo!.png", png, "chkIsOpen", "on");
            Assert.Contains("上传照片成功", page);

            string path = (string)Site.Scalar("select P_UserPhotoPath from zp_Photo where user_ID=@id", userId);
            Assert.Matches("^/UpFile/Photo/\\d/\\d+/[0-9a-f]{32}myphoto\\.png$", path);
            Assert.Contains("src=\"" + path + "\"", browser.Get("/Personal/Personal_Management.aspx"));
            Assert.Contains("src=\"../" + path.Substring(1) + "\"", browser.Get("/Personal/Personal_AccountPicture.aspx"));
            browser.Get(path);
            Assert.Equal(png, browser.Bytes);

            page = PostPhoto(browser, "btnSave", null, null);
            Assert.Contains("保存成功", page);
            Assert.Equal(0, Site.Count("select P_IsOpen from zp_Photo where user_ID=@id", userId));
        }

        [Fact]
        public void PhotoUploadRefusesAFileThatIsNotAnImageOrTooLarge()
        {
            var browser = Seeker(out string name, out int userId);
            Assert.Contains("上传图片不是正常的图片", PostPhoto(browser, "btupload", "a.png", System.Text.Encoding.ASCII.GetBytes("hello world")));
            byte[] big = new byte[300 * 1000 + 1];
            big[0] = 0xFF; big[1] = 0xD8;
            Assert.Contains("文件不能超过300K", PostPhoto(browser, "btupload", "big.jpg", big));
            Assert.Equal(0, Site.CountRows("zp_Photo where user_ID=@id", userId));
        }

        private static string PostPhoto(Browser browser, string button, string fileName, byte[] data, params string[] more)
        {
            var fields = new System.Collections.Generic.List<string> { "__EVENTTARGET", button, "__EVENTARGUMENT", "" };
            fields.AddRange(more);
            fields.InsertRange(0, new[] { "__VIEWSTATE", ViewState(browser.Get("/Personal/Personal_AccountPicture.aspx")) });
            if (data == null) return browser.Post("/Personal/Personal_AccountPicture.aspx", fields.ToArray());
            return browser.PostFile("/Personal/Personal_AccountPicture.aspx", "FileUpload_Movie", fileName, data, fields.ToArray());
        }

        private static string ViewState(string page)
        {
            return Regex.Match(page, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        [Fact]
        public void PasswordChangeChecksTheOldPasswordAndTheNewOneLogsIn()
        {
            var browser = Seeker(out string name, out int userId);
            string page = browser.PostBack("/Personal/Personal_AccountPassword.aspx", "txtOldPwd", "wrong", "txtNewPwd", "new789", "btnSave", "修改");
            Assert.Contains("原密码错误", page);
            Assert.Equal(SoftClass.Instance.MD5(Make.Password), UserColumn("user_Pwd", name));

            page = browser.PostBack("/Personal/Personal_AccountPassword.aspx", "txtOldPwd", Make.Password, "txtNewPwd", "new789", "btnSave", "修改");
            Assert.Contains("密码修改成功", page);
            var other = new Browser();
            Assert.Equal("登陆失败,用户名或密码错误!", Login(other, name, Make.Password));
            Assert.Equal("ok", Login(other, name, "new789"));
        }

        [Fact]
        public void JobAgentSavesTheTickedMailKindsLeadsToTheResumeEditorAndItsExitButtonLogsOut()
        {
            var browser = Seeker(out string name, out int userId);
            string page = browser.Get("/Personal/Personal_JobAgent.aspx");
            Assert.Contains(name, page);
            Assert.Contains("value=\"3\" /><label for=\"cblType_1\">网站通知</label>", page);
            Assert.Contains("订阅成功", browser.PostBackFrom(page, "cblType$0", "2", "cblType$1", "3", "btnAge", "订阅"));
            Assert.Equal("2,3", UserColumn("user_Sub", name));
            browser.PostBack("/Personal/Personal_JobAgent.aspx", "linCreate.x", "1", "linCreate.y", "1");
            Assert.Equal("/Personal/Personal_Edit.aspx", browser.Location.AbsolutePath);

            browser.PostBack("/Personal/Personal_JobAgent.aspx", "__EVENTTARGET", "Personal_LeftManagement2$btnExit");
            Assert.Equal("/", browser.Location.AbsolutePath);
            Assert.Equal("", browser.Cookie("UserID"));
            Assert.Equal("", browser.Cookie("UserType"));
            browser.Get("/Personal/Personal_Management.aspx");
            Assert.EndsWith("/Personal/Personal_Login.aspx", browser.Location.AbsolutePath);
        }
    }
}
