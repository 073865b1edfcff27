using System;
using System.Data;
using zp_Biz;
using zp_Model;
using Xunit;

namespace Job.Tests
{
    /// <summary>Company: register in two steps, log in, dashboard, profile, logo and password.</summary>
    public class CompanyAccountTests
    {
        private static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAAAAAAALAAAAAABAAEAAAICRAEAOw==");

        private static string[] Profile(string email)
        {
            return new[] { "ver", "companyBasicSave", "hidCompanyPorperty", "3", "hidCalling", "3", "selSize", "3", "selArea", "1000", "selArea1", "1001",
                "selArea2", "1003", "txtAddress", "成都市武侯区一环路1号", "txtBus", "地铁1号线", "txtHomePage", "www.example.com", "txtInfo", "软件开发。\n欢迎加入",
                "txtLinkPerson", "王经理", "txtLinkPhone", "028-88886666", "txtOther", "", "txtEmail", email, "chkPe", "true", "chkPh", "false", "chkEmail", "true" };
        }

        [Fact]
        public void NewCompanyRegistersInTwoStepsAndItsProfileIsPublic()
        {
            string name = "华夏" + Site.Unique(""), email = name.Substring(2) + "@example.com";
            var browser = new Browser();
            string two = browser.PostBack("/Company/Company_Register.aspx", "txtUserName", name, "txtPassword", "abc123", "txtEmail", email,
                "txtCompanyName", "华夏科技" + name, "txtLinkPerson", "李四", "txtLinkPhone", "028-1234567");
            Assert.EndsWith("/Company/Company_RegisterTwo.aspx", browser.Location.AbsolutePath);
            Assert.Contains("华夏科技" + name, two);
            Assert.Contains("value=\"" + email + "\"", two);
            Assert.Equal("1", browser.Cookie("UserType"));
            Assert.Equal("1", browser.Cookie("UserRole"));

            zp_User user = new zp_UserBiz().GetUserAllInfo(browser.Cookie("UserID"));
            Assert.Equal(name, user.User_Name);
            Assert.Equal(1, user.User_Role);
            Assert.Equal(DateTime.Today.AddDays(365), user.User_EndTim.Value.Date);
            zp_Company company = new zp_CompanyBiz().GetCompanyByUserID(browser.Cookie("UserID"));
            Assert.Equal(0, company.Status);
            Assert.Equal(1, Site.CountRows("zp_RoleIsCount where user_ID=@id", user.User_ID));

            Assert.Equal("{\"message\":\"ok\"}", browser.Post("/Ashx/Company/CompanyBasicInfo.aspx", Profile(email)));
            DataRow row = new zp_CompanyBiz().GetCompanyDS(company.Com_ID.ToString()).Tables[0].Rows[0];
            Assert.Equal("成都市武侯区一环路1号", row["com_Address"]);
            Assert.Equal("计算机软件", row["trade_Name"]);
            Assert.Equal("软件开发。<br />欢迎加入", row["com_Info"]);
            Assert.Equal(1003, Convert.ToInt32(row["city_Code_Area1"]));
            Assert.True(Convert.ToBoolean(Site.Scalar("select IsOpenEmail from zp_ComOpen where Com_ID=@id", company.Com_ID)));
        }

        [Fact]
        public void RegistrationRefusesATakenNameOrEmail()
        {
            zp_Company taken = Make.Company();
            string name = Site.Unique("新名");
            foreach (var pair in new[] { new[] { taken.Com_Name.Substring(4), name + "@example.com" }, new[] { name, taken.Com_Name.Substring(4) + "@example.com" } })
            {
                var browser = new Browser();
                string page = browser.PostBack("/Company/Company_Register1.aspx", "txtUserName", pair[0], "txtPassword", "abc123", "txtEmail", pair[1],
                    "txtCompanyName", "重复公司", "txtLinkPerson", "李四", "txtLinkPhone", "028-1234567");
                Assert.Contains("该用户名或电子邮件已被注册!", page);
                Assert.Equal("", browser.Cookie("UserID"));
            }
            Assert.Equal(0, Site.CountRows("zp_User where user_Name=@id", name));
        }

        [Fact]
        public void LoginPageLogsInAndAWrongPasswordIsRefused()
        {
            zp_Company company = Make.Company();
            var browser = new Browser();
            Assert.Contains("txtPassword", browser.Get("/Company/Company_Login.aspx"));
            Assert.Equal("登陆失败,用户名或密码错误!", browser.Post("/Ashx/UserLogin.aspx", "ver", "companyLogin", "txtUsername", company.Com_Name.Substring(4), "txtPassword", "wrong"));
            Assert.Equal("ok", browser.Post("/Ashx/UserLogin.aspx", "ver", "companyLogin", "txtUsername", company.Com_Name.Substring(4), "txtPassword", Make.Password));
            Assert.Equal(company.User_ID.ToString(), browser.Cookie("UserID"));
            browser.Get("/Company/Company_Management1.aspx");
            Assert.EndsWith("/Company/Company_Management1.aspx", browser.Location.AbsolutePath);
        }

        [Fact]
        public void DashboardShowsLevelUsageAndWarnings()
        {
            zp_Company company = Make.Company(approved: false);
            int relId = Make.Job(company, "会计主管");
            Browser browser = Make.LogIn("companyLogin", company.Com_Name.Substring(4));
            string page = browser.Get("/Company/Company_Management1.aspx");
            Assert.Contains("普通会员", page);
            Assert.Contains("<td>发布职位</td><td>1</td><td>5</td>", page);
            Assert.Contains("Company_EditJobPublish.aspx?rel_ID=" + relId + "\"", page);
            Assert.Contains("尚未通过审核", page);
            Assert.DoesNotContain("即将到期", page);

            new Bzp_User().UpdateAudit(company.User_ID.ToString());
            new Bzp_User().Update(company.User_ID.ToString(), "1", DateTime.Today.AddDays(-30).ToString("yyyy-MM-dd"), DateTime.Today.AddDays(10).ToString("yyyy-MM-dd"));
            page = browser.Get("/Company/Company_Management1.aspx");
            Assert.DoesNotContain("尚未通过审核", page);
            Assert.Contains("即将到期", page);
        }

        [Fact]
        public void ProfileSavesAndRefusesAnotherUsersEmailOrTooLongText()
        {
            zp_Company company = Make.Company(), other = Make.Company();
            Browser browser = Make.LogIn("companyLogin", company.Com_Name.Substring(4));
            string email = Site.Unique("new") + "@example.com";
            Assert.Equal("{\"message\":\"ok\"}", browser.Post("/Ashx/Company/CompanyBasicInfo.aspx", Profile(email)));
            string page = browser.Get("/Company/Company_AccountBasic1.aspx");
            Assert.Contains("value=\"" + email + "\"", page);
            Assert.Contains("民营企业", page);
            Assert.Contains("<option selected=\"selected\" value=\"1003\">武侯区</option>", page);

            string[] taken = Profile(other.Com_Name.Substring(4) + "@example.com"), tooLong = Profile(email);
            tooLong[15] = new string('路', 201);
            Assert.Equal("{\"message\":\"error\"}", browser.Post("/Ashx/Company/CompanyBasicInfo.aspx", taken));
            Assert.Equal("{\"message\":\"error\"}", browser.Post("/Ashx/Company/CompanyBasicInfo.aspx", tooLong));
            Assert.Equal(email, new zp_UserBiz().GetUserAllInfo(company.User_ID.ToString()).User_Email);
        }

        [Fact]
        public void LogoUploadsAnImageAndRefusesOtherFiles()
        {
            zp_Company company = Make.Company();
            Browser browser = Make.LogIn("companyLogin", company.Com_Name.Substring(4));
            Assert.Equal("{\"message\":\"error\",\"pic\":\"\"}", browser.PostFile("/Company/ComLogoUpLoad.aspx", "fileLogo", "a.gif", System.Text.Encoding.ASCII.GetBytes("not an image")));
            string answer = browser.PostFile("/Company/ComLogoUpLoad.aspx", "fileLogo", "logo.gif", Gif);
            string pic = new zp_PhotoBiz().GetPhoto(company.User_ID.ToString()).P_UserPhotoPath;
            Assert.StartsWith("/UpFile/Logo/", pic);
            Assert.Equal("{\"message\":\"ok\",\"pic\":\"" + pic + "\"}", answer);
            browser.Get(pic);
            Assert.Equal(Gif, browser.Bytes);
            Assert.Contains("src=\"" + pic + "\"", browser.Get("/Company/Company_AccountPicture.aspx"));
        }

        [Fact]
        public void PasswordChangesOnlyWithTheOldPassword()
        {
            zp_Company company = Make.Company();
            string name = company.Com_Name.Substring(4);
            Browser browser = Make.LogIn("companyLogin", name);
            Assert.Contains("原密码错误!", browser.PostBack("/Company/Company_AccountPassword.aspx", "txtOldPwd", "wrong", "txtNewPwd", "new456"));
            Assert.Contains("密码修改成功!", browser.PostBack("/Company/Company_AccountPassword.aspx", "txtOldPwd", Make.Password, "txtNewPwd", "new456"));
            Assert.Equal("登陆失败,用户名或密码错误!", new Browser().Post("/Ashx/UserLogin.aspx", "ver", "companyLogin", "txtUsername", name, "txtPassword", Make.Password));
            Assert.Equal("ok", new Browser().Post("/Ashx/UserLogin.aspx", "ver", "companyLogin", "txtUsername", name, "txtPassword", "new456"));
        }
    }
}
