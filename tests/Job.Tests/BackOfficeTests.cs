using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Job.Common;
using zp_Biz;
using zp_Model;
using Xunit;

namespace Job.Tests
{
    /// <summary>Back office: kinds, ads, news, job fairs, links, companies, job seekers, postings, membership levels.</summary>
    public class BackOfficeTests
    {
        private const string Sys = "/Admin/Ajax/AdminSys.ashx?ty=";

        /// <summary>Posts the page's form (hidden and text fields) with a file, as its upload button does.</summary>
        private static string Upload(Browser b, string path, string page, string field, string file, string button)
        {
            var pairs = new List<string> { button, "上传" };
            foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"(?:hidden|text)\"[^>]*>"))
            {
                pairs.Add(Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value);
                pairs.Add(HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value));
            }
            return b.PostFile(path, field, file, new byte[] { 71, 73, 70 }, pairs.ToArray());
        }

        /// <summary>Name of the grid row's check box whose hidden id is id.</summary>
        private static string Check(string page, object id)
        {
            return Regex.Match(page, "name=\"([^\"]+\\$CheckSingle)\" /><input type=\"hidden\" id=\"[^\"]+_hidid\" name=\"[^\"]+\" value=\"" + id + "\"").Groups[1].Value;
        }

        private static string CompanyLogin(string name, string password)
        {
            return new Browser().Post("/Ashx/UserLogin.aspx?ver=companyLogin", "txtUsername", name, "txtPassword", password);
        }

        [Fact]
        public void KindsAreListedAddedChangedAndDeletedForTheirTypeOnly()
        {
            var b = Make.Admin();
            string name = Site.Unique("类");
            string page = b.PostBack("/Admin/Info/InfoType.aspx", "InfoTypei$txtKindName", name, "InfoTypei$dropFather", "41",
                "InfoTypei$txtIdDesc", "7", "InfoTypei$btnSave", "保存");
            int id = Site.Count("select ID from zp_Kinds where KindName=@id", name);
            Assert.Contains("<td>" + id + "</td><td>" + name + "</td><td>41</td><td>7</td>", page);
            Assert.Equal("News", Site.Scalar("select TypeName from zp_Kinds where ID=@id", id));
            Assert.DoesNotContain(name, b.Get("/Admin/Recruitment/ZpType.aspx"));

            b.PostBack("/Admin/Info/InfoType.aspx?kid=" + id, "InfoTypei$txtKindName", name + "改", "InfoTypei$btnSave", "保存");
            Assert.Equal(name + "改", Site.Scalar("select KindName from zp_Kinds where ID=@id", id));
            Assert.Equal(41, Site.Count("select FatherId from zp_Kinds where ID=@id", id));

            page = b.Get("/Admin/Info/InfoType.aspx");
            string target = Regex.Match(page, "<td>" + id + "</td>.*?__doPostBack\\(&#39;([^&]+)&#39;", RegexOptions.Singleline).Groups[1].Value;
            b.PostBackFrom(page, "__EVENTTARGET", target);
            Assert.Equal(0, Site.CountRows("zp_Kinds where ID=@id", id));

            b.PostBack("/Admin/Recruitment/ZpType.aspx", "InfoType$txtKindName", name, "InfoType$btnSave", "保存");
            Assert.Equal("Recruitment", Site.Scalar("select TypeName from zp_Kinds where KindName=@id", name));
        }

        [Fact]
        public void AdWithItsImageShowsOnThePublicPagesUntilSwitchedOff()
        {
            var b = Make.Admin();
            string name = Site.Unique("广告");
            string page = Upload(b, "/Admin/Ad/AdEdit.aspx", b.Get("/Admin/Ad/AdEdit.aspx"), "FileUpload1", "a.gif", "Button1");
            string img = Regex.Match(page, "<span id=\"labimg\">([^<]+)</span>").Groups[1].Value;
            Assert.StartsWith("/xn_Img/Ad/ad_", img);
            var visitor = new Browser();
            visitor.Get(img);
            Assert.Equal(new byte[] { 71, 73, 70 }, visitor.Bytes);
            Assert.Contains("添加成功", b.PostBackFrom(page, "txtAdName", name, "txtHttp", "http://ad.example", "rdoAlign", "1", "BtnSave", "保存"));
            int id = Site.Count("select ID from zp_AdManage where AdName=@id", name);
            Assert.Contains("title=\"" + name + "\"", visitor.Get("/Error.aspx"));

            Assert.Equal("{\"success\":true}", b.Post(Sys + "AdStatus", "id", id.ToString(), "s", "0"));
            Assert.DoesNotContain(name, new Browser().Get("/Error.aspx"));

            page = b.PostBack("/Admin/Ad/AdEdit.aspx?adid=" + id, "txtAdName", name + "改", "rdoStatus", "1", "BtnSave", "保存");
            Assert.Contains("修改成功", page);
            Assert.Contains("title=\"" + name + "改\"", new Browser().Get("/Error.aspx"));
        }

        [Fact]
        public void AdListShowsAndDeletesAds()
        {
            var b = Make.Admin();
            string name = Site.Unique("广告");
            b.PostBack("/Admin/Ad/AdEdit.aspx", "txtAdName", name, "rdoAlign", "1", "BtnSave", "保存");
            string page = b.Get("/Admin/Ad/AdManage.aspx");
            int id = Site.Count("select ID from zp_AdManage where AdName=@id", name);
            Assert.Contains("<td>" + id + "</td><td>" + name + "</td>", page);
            string target = Regex.Match(page, "<td>" + id + "</td>.*?__doPostBack\\(&#39;([^&]+)&#39;", RegexOptions.Singleline).Groups[1].Value;
            Assert.Contains("删除成功", b.PostBackFrom(page, "__EVENTTARGET", target));
            Assert.Equal(0, Site.CountRows("zp_AdManage where ID=@id", id));
        }

        [Fact]
        public void NewsWithItsKindIsPublishedChangedListedAndDeleted()
        {
            var b = Make.Admin();
            string kind = Site.Unique("类"), title = Site.Unique("资讯");
            b.PostBack("/Admin/Info/InfoType.aspx", "InfoTypei$txtKindName", kind, "InfoTypei$btnSave", "保存");
            string kindId = Site.Scalar("select ID from zp_Kinds where KindName=@id", kind).ToString();
            Assert.Contains("增加成功", b.PostBack("/Admin/Info/EditInfo.aspx", "txtTitle", title, "dropType", kindId,
                "FCKeditor1", "<p>正文<b>要点</b></p>", "txtGet", "本站", "txtCount", "3", "BtnSave", "保存"));
            Mzp_Info info = new Bzp_Info().GetList(kindId, 10).Single();
            Assert.Equal(title, info.Info_Title);
            Assert.Equal(kind, info.Type);
            Assert.Equal("<p>正文<b>要点</b></p>", info.Info_Body);

            string nid = info.GuID.ToString();
            Assert.Contains("修改成功", b.PostBack("/Admin/Info/EditInfo.aspx?nid=" + nid, "txtTitle", title + "改", "BtnSave", "保存"));
            Assert.Equal(kindId, new Bzp_Info().Get(nid).Info_Type);

            string page = b.Get("/Admin/Info/InfoManage.aspx");
            Assert.Contains("<td>" + title + "改</td><td>" + kind + "</td>", page);
            string target = Regex.Match(page, nid + ".*?__doPostBack\\(&#39;([^&]+)&#39;", RegexOptions.Singleline).Groups[1].Value;
            b.PostBackFrom(page, "__EVENTTARGET", target);
            Assert.Null(new Bzp_Info().Get(nid));
        }

        [Fact]
        public void JobFairWithItsImageIsPublishedChangedAndDeleted()
        {
            var b = Make.Admin();
            string title = Site.Unique("招聘会");
            string page = Upload(b, "/Admin/Recruitment/ZpEdit.aspx", b.Get("/Admin/Recruitment/ZpEdit.aspx"), "FileUpload1", "z.jpg", "Button1");
            string img = Regex.Match(page, "<span id=\"Label1\">([^<]+)</span>").Groups[1].Value;
            Assert.StartsWith("/zp_UpFile/ZhaoPinHui/", img);
            Assert.Contains("增加成功", b.PostBackFrom(page, "txtTitle", title, "dropType", "6", "txtDate", "2099-01-01 09:00:00",
                "txtAddress", "会展中心", "txtBus", "1路", "FCKeditor1", "<p>内容</p>", "checkTop", "on", "txtCount", "5", "BtnSave", "保存"));
            Mzp_ZhaoPinHui fair = new Bzp_ZhaoPinHui().GetList(1).Single();
            Assert.Equal(new object[] { title, img, "专场招聘会", 1, "<p>内容</p>" }, new object[] { fair.Title, fair.z_Img, fair.Type, fair.z_IsTop, fair.z_Content });

            string zid = fair.G_ID.ToString();
            Assert.Contains("修改成功", b.PostBack("/Admin/Recruitment/ZpEdit.aspx?zid=" + zid, "txtTitle", title + "改", "BtnSave", "保存"));
            Assert.Equal(title + "改", new Bzp_ZhaoPinHui().Get(zid).Title);

            page = b.Get("/Admin/Recruitment/ZpManage.aspx");
            Assert.Contains(title + "改</a>", page);
            b.PostBackFrom(page, "__EVENTTARGET", "linkDel", Check(page, zid), "on");
            Assert.Equal(0, Site.CountRows("zp_ZhaoPinHui where G_ID=@id", zid));
        }

        [Fact]
        public void LinkWithItsLogoIsAddedChangedAndDeletedWithTheFile()
        {
            var b = Make.Admin();
            string name = Site.Unique("链接");
            string page = Upload(b, "/Admin/Link/LinkManage.aspx", b.Get("/Admin/Link/LinkManage.aspx"), "fileUp", "l.gif", "btnUpload");
            string logo = Regex.Match(page, "<span id=\"labFile\">([^<]+)</span>").Groups[1].Value;
            Assert.StartsWith("/zp_UpFile/Link/", logo);
            Assert.Contains("保存成功", b.PostBackFrom(page, "txtName", name, "txtLink", "http://link.example", "txtSort", "-1", "btnSave", "保存"));
            Mzp_Link link = new Bzp_Link().GetList().Single(l => l.L_Name == name);
            Assert.Equal(new object[] { logo, 1, -1 }, new object[] { link.ImgUrl, link.IsIndex, link.Sort });

            b.PostBack("/Admin/Link/LinkManage.aspx?lkId=" + link.ID, "txtName", name + "改", "btnSave", "保存");
            Assert.Equal(name + "改", new Bzp_Link().Get(link.ID).L_Name);

            var visitor = new Browser();
            visitor.Get(logo);
            Assert.Equal(200, (int)visitor.Status);
            page = b.Get("/Admin/Link/LinkManage.aspx");
            b.PostBackFrom(page, "__EVENTTARGET", "linkDel", Check(page, link.ID), "on");
            Assert.Null(new Bzp_Link().GetList().FirstOrDefault(l => l.ID == link.ID));
            visitor.Get(logo);
            Assert.Equal(404, (int)visitor.Status);
        }
        [Fact]
        public void RegisteredCompanyIsApprovedOrDeletedFromTheAuditList()
        {
            var b = Make.Admin();
            string name = Site.Unique("co"), other = Site.Unique("co");
            zp_Company c = Make.Company(name, false), d = Make.Company(other, false);
            Assert.Contains(">" + c.Com_Name + "</a>", b.Get("/Admin/User/CompanyAudit.aspx?ViewKey=" + name));
            Assert.DoesNotContain(c.Com_Name, b.Get("/Admin/User/CompanyUser.aspx?ViewKey=" + name));

            Assert.Equal("{\"success\":true}", b.Post(Sys + "ComAudit", "uid", c.User_ID.ToString()));
            Assert.Equal(1, Site.Count("select Status from zp_Company where user_ID=@id", c.User_ID));
            Assert.DoesNotContain(c.Com_Name, b.Get("/Admin/User/CompanyAudit.aspx?ViewKey=" + name));
            Assert.Contains(">" + c.Com_Name + "</a>", b.Get("/Admin/User/CompanyUser.aspx?ViewKey=" + name));

            string page = b.Get("/Admin/User/CompanyAudit.aspx?ViewKey=" + other);
            Assert.Contains("操作成功", b.PostBackFrom(page, "__EVENTTARGET", "linkDel", Check(page, d.User_ID), "on"));
            Assert.Equal(0, Site.CountRows("zp_Company where user_ID=@id", d.User_ID));
        }

        [Fact]
        public void LockedCompanyCannotLogInUntilUnlockedAndIsRecommended()
        {
            var b = Make.Admin();
            string name = Site.Unique("co");
            zp_Company c = Make.Company(name);
            new Browser().Post(Sys + "ComStatus", "comid", c.User_ID.ToString(), "coms", "1");
            Assert.Equal("ok", CompanyLogin(name, Make.Password));
            b.Post(Sys + "ComStatus", "comid", c.User_ID.ToString(), "coms", "1");
            Assert.Contains("锁定", CompanyLogin(name, Make.Password));
            Assert.Contains("已锁定", b.Get("/Admin/User/CompanyUser.aspx?ViewKey=" + name));
            b.Post(Sys + "ComStatus", "comid", c.User_ID.ToString(), "coms", "0");
            Assert.Equal("ok", CompanyLogin(name, Make.Password));

            Assert.Equal("{\"success\":true}", b.Post(Sys + "ComTJ", "tjid", c.Com_ID.ToString(), "tjs", "1"));
            Assert.Contains("已推荐", b.Get("/Admin/User/CompanyUser.aspx?ViewKey=" + name));
        }

        [Fact]
        public void CompanyGetsAnotherMembershipLevelWithItsLimits()
        {
            var b = Make.Admin();
            string name = Site.Unique("co");
            zp_Company c = Make.Company(name);
            Site.Scalar("update zp_RoleIsCount set ResumeBrowse=@n where user_ID=@id", new SqlParameter("@n", 9), new SqlParameter("@id", c.User_ID));
            Assert.Contains("\"UserType\":\"VIP会员\"", b.Post(Sys + "SelectUser"));
            Assert.Equal("{\"success\":true}", b.Post(Sys + "UpUserType", "taguserid", c.User_ID.ToString(), "tags", "2", "btim", "2026-01-01", "etim", "2099-06-30"));
            Assert.Contains("VIP会员(2026-01-01到2099-06-30)", b.Get("/Admin/User/CompanyUser.aspx?ViewKey=" + name));
            Assert.Equal(0, Site.Count("select ResumeBrowse from zp_RoleIsCount where user_ID=@id", c.User_ID));

            var company = new Browser();
            company.Post("/Ashx/UserLogin.aspx?ver=companyLogin", "txtUsername", name, "txtPassword", Make.Password);
            Assert.Equal("2", company.Cookie("UserRole"));
            Assert.Contains("<span id=\"labBr\">" + Bzp_CompanyConfig.Instance.Get(2).ResumeBrowse + "</span>", b.Get("/Admin/User/Company_Edit.aspx?cid=" + c.User_ID));

            // Blank dates read back as SQL Server stores '' (1900-01-01), and the company's dashboard shows them.
            b.Post(Sys + "UpUserType", "taguserid", c.User_ID.ToString(), "tags", "2", "btim", "", "etim", "");
            Assert.Contains("VIP会员</font>(1900-01-01到1900-01-01", company.Get("/Company/Company_Management1.aspx"));
        }

        [Fact]
        public void CompanyListKeepsItsSearchOnTheNextPage()
        {
            var b = Make.Admin();
            string key = Site.Unique("pg");
            Make.Company();
            for (int i = 0; i < 21; i++) Make.Company(key + i);
            string page = b.PostBackFrom(b.Get("/Admin/User/CompanyUser.aspx?ViewKey=" + key), "__EVENTTARGET", "PageAspx", "__EVENTARGUMENT", "2");
            Assert.Single(Regex.Matches(page, "\\$CheckSingle\""));
        }

        [Fact]
        public void CompanyIsDeletedWithItsRowsAndItsPasswordIsReset()
        {
            var b = Make.Admin();
            string name = Site.Unique("co");
            zp_Company c = Make.Company(name);
            int job = Make.Job(c, "会计");
            string page = b.Get("/Admin/User/CompanyUser.aspx?ViewKey=" + name);
            Assert.Contains("初始密码为:123456", b.PostBackFrom(page, "__EVENTTARGET", "linPassRes", Check(page, c.User_ID), "on"));
            Assert.Equal("ok", CompanyLogin(name, "123456"));

            page = b.Get("/Admin/User/CompanyUser.aspx?ViewKey=" + name);
            Assert.Contains("操作成功", b.PostBackFrom(page, "__EVENTTARGET", "linkDel", Check(page, c.User_ID), "on"));
            foreach (string table in new[] { "zp_User", "zp_Company", "zp_ReleaseJob", "zp_RoleIsCount" })
            {
                Assert.Equal(0, Site.CountRows(table + " where user_ID=@id", c.User_ID));
            }
            Assert.NotEqual("ok", CompanyLogin(name, "123456"));
        }

        [Fact]
        public void CompanyDetailsAreEditedWithinTheLevelsResumeBrowseTotal()
        {
            var b = Make.Admin();
            zp_Company c = Make.Company();
            string page = b.Get("/Admin/User/Company_Edit.aspx?cid=" + c.User_ID);
            Assert.Contains("<span id=\"labBr\">" + Bzp_CompanyConfig.Instance.Get(1).ResumeBrowse + "</span>", page);
            Assert.Contains("保存成功", b.PostBackFrom(page, "txtCompany", c.Com_Name + "改", "txtEmail", "new" + c.User_ID + "@example.com",
                "selArea", "1000", "txtJL", "5", "txtInfo", "公司 & <简介>", "BtnSave", "保存"));
            Assert.Contains("公司 &amp; &lt;简介&gt;</textarea>", b.Get("/Admin/User/Company_Edit.aspx?cid=" + c.User_ID));
            zp_Company saved = new zp_CompanyBiz().GetCompanyByUserID(c.User_ID.ToString());
            Assert.Equal(new object[] { c.Com_Name + "改", 1000 }, new object[] { saved.Com_Name, saved.City_Code });
            Assert.Equal("new" + c.User_ID + "@example.com", new zp_UserBiz().GetUserAllInfo(c.User_ID.ToString()).User_Email);
            Assert.Equal(5, Site.Count("select ResumeBrowse from zp_RoleIsCount where user_ID=@id", c.User_ID));

            Assert.Contains("不能大于此会员应有的总次数", b.PostBackFrom(page, "txtJL", "1000000", "BtnSave", "保存"));
            Assert.Equal(5, Site.Count("select ResumeBrowse from zp_RoleIsCount where user_ID=@id", c.User_ID));
        }

        [Fact]
        public void SeekerInformationIsAddedAndEditedThenPasswordResetAndSeekerDeleted()
        {
            var b = Make.Admin();
            string name = Site.Unique("pe");
            int id;
            id = Make.Seeker(name);
            string path = "/Admin/User/PersonEdit.aspx?pid=" + id;
            Assert.Contains("保存成功", b.PostBack(path, "txtName", "李四", "sex", "rdbSex2", "txtBirthday", "1990-01-02", "txtLianXi1", "13800000000", "BtnSave", "保存"));
            string page = b.PostBack(path, "ddlJuZhu1", "1000", "__EVENTTARGET", "ddlJuZhu1");
            Assert.Contains("<option value=\"1001\">成都市</option>", page);
            Assert.Contains("保存成功", b.PostBackFrom(page, "txtName", "李四改", "sex", "rdbSex1", "ddlJuZhu2", "1001", "BtnSave", "保存"));
            zp_UserBasicInfo info = new zp_UserBasicInfoBiz().Select_UserBasicInfo(id.ToString());
            Assert.Equal(new object[] { "李四改", 0, 1001, "13800000000" }, new object[] { info.Ub_Name, info.Ub_Sex, info.City_CodeJZ, info.Ub_ContactNumber1 });

            page = b.Get("/Admin/User/Person_List.aspx?ViewKey=" + name);
            Assert.Contains(">李四改</a>", page);
            Assert.Contains("初始密码为:123456", b.PostBackFrom(page, "__EVENTTARGET", "linPassRes", Check(page, id), "on"));
            Assert.Equal(SoftClass.Instance.MD5("123456"), Site.Scalar("select user_Pwd from zp_User where user_ID=@id", id));
            page = b.Get("/Admin/User/Person_List.aspx?ViewKey=" + name);
            b.PostBackFrom(page, "__EVENTTARGET", "linkDel", Check(page, id), "on");
            Assert.Equal(0, Site.CountRows("zp_User where user_ID=@id", id) + Site.CountRows("zp_UserBasicInfo where user_ID=@id", id));
        }

        [Fact]
        public void PostingIsEditedRefreshedPutInTheSitemapAndDeleted()
        {
            var b = Make.Admin();
            string job = Site.Unique("职位");
            zp_Company c = Make.Company();
            int rel = Make.Job(c, job);
            Site.Scalar("update zp_ReleaseJob set rel_EditTime=@t where rel_ID=@id", new SqlParameter("@t", new DateTime(2020, 1, 1)), new SqlParameter("@id", rel));
            Assert.Contains("修改成功", b.PostBack("/Admin/User/CopyRecruitEdit.aspx?rid=" + c.User_ID + "&rel_ID=" + rel,
                "txtName", job + "改", "txtNumber", "4", "txtEndTime", "2099-01-01", "txtDes", "C# & <数据库>", "BtnSave", "保存"));
            Assert.Contains("C# &amp; &lt;数据库&gt;</textarea>", b.Get("/Admin/User/CopyRecruitEdit.aspx?rid=" + c.User_ID + "&rel_ID=" + rel));
            Assert.Equal(job + "改", Site.Scalar("select rel_Name from zp_ReleaseJob where rel_ID=@id", rel));

            string page = b.Get("/Admin/User/Recruit_List.aspx?ViewKey=" + job);
            Assert.Contains(job + "改</a>", page);
            b.PostBackFrom(page, "__EVENTTARGET", "LinkButton1", Check(page, rel), "on");
            Assert.True(Convert.ToDateTime(Site.Scalar("select rel_EditTime from zp_ReleaseJob where rel_ID=@id", rel)) > DateTime.Now.AddHours(-1));

            Assert.Contains("生成成功", b.PostBackFrom(page, "__EVENTTARGET", "LinkBaiJob"));
            Assert.Contains("/baijob/data/url1.xml</loc>", b.Get("/baijob/sitemap.xml"));
            Assert.Contains("/job/Job_JobDetail_" + rel + ".html</loc>", b.Get("/baijob/data/url1.xml"));

            page = b.Get("/Admin/User/Recruit_List.aspx?ViewKey=" + job);
            Assert.Contains("操作成功", b.PostBackFrom(page, "__EVENTTARGET", "linkDel", Check(page, rel), "on"));
            Assert.Equal(0, Site.CountRows("zp_ReleaseJob where rel_ID=@id", rel));
        }

        [Fact]
        public void MembershipLevelLimitsAreChangedAndReadForItsCompanies()
        {
            var b = Make.Admin();
            Mzp_CompanyConfig before = Bzp_CompanyConfig.Instance.Get(2);
            try
            {
                string page = b.Get("/Admin/User/MemberConfig.aspx");
                string row = Regex.Match(page, "name=\"([^\"]+\\$)hidid\" value=\"2\"").Groups[1].Value;
                Assert.Contains("保存成功", b.PostBackFrom(page, "__EVENTTARGET", "linkSave", row + "txt3", "77", row + "txt4", "888", row + "txt7", "9"));
                Mzp_CompanyConfig after = Bzp_CompanyConfig.Instance.Get(2);
                Assert.Equal(new object[] { before.UserType, 77, 888, before.TalentPool, 9 }, new object[] { after.UserType, after.ReleaseJobs, after.ResumeBrowse, after.TalentPool, after.ResumeDown });

                zp_Company c = Make.Company();
                b.Post(Sys + "UpUserType", "taguserid", c.User_ID.ToString(), "tags", "2", "btim", "2026-01-01", "etim", "2099-01-01");
                Assert.Contains("<span id=\"labBr\">888</span>", b.Get("/Admin/User/Company_Edit.aspx?cid=" + c.User_ID));
            }
            finally
            {
                Bzp_CompanyConfig.Instance.Update(before);
            }
        }
    }
}
