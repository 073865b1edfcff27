using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Job.Common;
using Xunit;

namespace Job.Tests
{
    /// <summary>The back office: login, frames and menu, administrators, roles, visitor messages, industries, caches, log out.</summary>
    public class AdminTests
    {
        private const string LoginPage = "/Admin/U88Joblogincqwxccba2011.aspx";

        /// <summary>Fills in the admin login form as a user would (the captcha as the image shows it) and presses the button.</summary>
        private static string Login(Browser browser, string login, string password, string code = null)
        {
            code = code ?? browser.CheckCode();
            string page = browser.Get(LoginPage);
            return browser.PostBackFrom(page, "txt_UserName", login, "txt_Password", password, "txt_CheckCode", code,
                "ibut_Login.x", "1", "ibut_Login.y", "1");
        }

        /// <summary>Posts a grid page back with the rows whose hidden id is in ids ticked, as the named link button.</summary>
        private static string TickAndPost(Browser browser, string path, string button, params object[] ids)
        {
            string page = browser.Get(path);
            var fields = ids.SelectMany(id => new[] {
                Regex.Match(page, "name=\"([^\"]+)\\$hidid\"[^>]*value=\"" + id + "\"").Groups[1].Value + "$CheckSingle", "on" });
            return browser.PostBackFrom(page, fields.Concat(new[] { "__EVENTTARGET", button }).ToArray());
        }

        [Fact]
        public void AdminLogsInAndSeesTheFramesAndTheWholeMenuOfItsRole()
        {
            int count = Site.Count("select AdminCount from zp_Admin where ID=@id", 1);
            Func<int> log = () => Site.Count("select count(*) from zp_Log where LogName=@n and LogContent=@c", new SqlParameter("@n", "admin"), new SqlParameter("@c", "使用登陆名admin登陆成功!"));
            int logs = log();
            var browser = new Browser();

            string frames = Login(browser, "admin", "admin888");

            Assert.Equal("/Admin/index.aspx", browser.Location.AbsolutePath);
            Assert.Contains("src=\"ManageLeft.aspx\"", frames);
            Assert.Contains("name=\"main\" src=\"Right.aspx\"", frames);
            Assert.Equal("admin", browser.Cookie("xn_UserName"));
            Assert.Equal("1", browser.Cookie("xn_RoleId"));
            Assert.Equal("管理员", browser.Cookie("xn_AName"));
            Assert.Equal("2", browser.Cookie("xn_Type"));
            Assert.Equal(count + 1, Site.Count("select AdminCount from zp_Admin where ID=@id", 1));
            Assert.Equal("127.0.0.1", Site.Scalar("select AdminIp from zp_Admin where ID=@id", 1));
            Assert.True((DateTime)Site.Scalar("select AdminDate from zp_Admin where ID=@id", 1) > DateTime.Now.AddMinutes(-5));
            Assert.Equal(logs + 1, log());

            string menu = browser.Get("/Admin/ManageLeft.aspx");
            Assert.Contains("<a href='/Admin/Sys/AdminManage.aspx' target='main'>管理员列表</a>", menu);
            Assert.Contains(">会员管理</a></h1>", menu);
            Assert.Contains("<a href='/Admin/Link/LinkManage.aspx' target='main'>友情链接管理</a>", menu);
            Assert.Contains("LogOut.aspx", browser.Get("/Admin/ManageTop.aspx"));
            Assert.Contains("欢迎使用后台管理系统", browser.Get("/Admin/Right.aspx"));
        }

        [Fact]
        public void LoginRefusesAWrongCaptchaAndAWrongPasswordAndAdminPagesSendAVisitorToIt()
        {
            string name = Site.Unique("nobody");
            var browser = new Browser();
            string code = browser.CheckCode();

            string page = Login(browser, "admin", "admin888", code == "0000" ? "1111" : "0000");
            Assert.Contains("alert(\"验证码错误！\")", page);
            Assert.Equal("", browser.Cookie("xn_UserName"));

            page = Login(browser, name, "wrong");
            Assert.Contains("alert(\"用户名或密码不正确！\")", page);
            Assert.Equal("", browser.Cookie("xn_UserName"));
            Assert.Equal(1, Site.Count("select count(*) from zp_Log where LogContent=@c and LogIp=@ip",
                new SqlParameter("@c", "使用登陆名" + name + "登陆失败!"), new SqlParameter("@ip", "127.0.0.1")));

            page = Login(browser, "admin", "wrong");
            Assert.Contains("用户名或密码不正确", page);
            Assert.Contains("top.location='/Admin/U88Joblogincqwxccba2011.aspx'", browser.Get("/Admin/index.aspx"));
            Assert.DoesNotContain("管理员列表", browser.Get("/Admin/ManageLeft.aspx"));
        }

        [Fact]
        public void AnAdministratorWithANewRoleSeesOnlyThePartOfTheMenuItsRoleHolds()
        {
            var admin = Make.Admin();
            string roleName = Site.Unique("留言组");
            // The tree: 系统管理 is node 0; its children in menu order are 管理员列表 .. 更新缓存, 留言管理 the sixth.
            string page = admin.PostBack("/Admin/Sys/RoleEdit.aspx", "txtRoleName", roleName,
                "tvRole_cs_0", "on", "tvRole_cs_0_5", "on", "BtnSave", "保存");
            Assert.Contains("增加成功", page);
            int roleId = Site.Count("select ID from zp_Role where RoleName=@id", roleName);
            Assert.Equal("1,7", Site.Scalar("select RoleMenu from zp_Role where ID=@id", roleId));

            string login = Site.Unique("adm");
            page = admin.PostBack("/Admin/Sys/AddAdmin.aspx", "txtName", "留言员", "txtLogin", login, "txtPass", "secret1",
                "dropRole", roleId.ToString(), "BtnSave", "保存");
            Assert.Contains("增加成功", page);
            Assert.Equal(roleId, Site.Count("select RoleId from zp_Admin where AdminLogin=@l and AdminPass=@p",
                new SqlParameter("@l", login), new SqlParameter("@p", SoftClass.Instance.MD5("secret1"))));

            var user = new Browser();
            Login(user, login, "secret1");
            Assert.Equal(roleId.ToString(), user.Cookie("xn_RoleId"));
            string menu = user.Get("/Admin/ManageLeft.aspx");
            Assert.Contains(">系统管理</a></h1>", menu);
            Assert.Contains("<a href='/Admin/Sys/Message.aspx' target='main'>留言管理</a>", menu);
            Assert.DoesNotContain("管理员列表", menu);
            Assert.DoesNotContain("会员管理", menu);

            // The role's edit page shows its menu ticked; saving a new name keeps the menu.
            page = admin.Get("/Admin/Sys/RoleEdit.aspx?id=" + roleId);
            Assert.Matches("name=\"tvRole_cs_0_5\"[^>]*checked", page);
            Assert.DoesNotMatch("name=\"tvRole_cs_0_0\"[^>]*checked", page);
            page = admin.PostBackFrom(page, "txtRoleName", roleName + "改", "BtnSave", "保存");
            Assert.Contains("修改成功", page);
            Assert.Equal("1,7", Site.Scalar("select RoleMenu from zp_Role where RoleName=@id", roleName + "改"));
        }

        [Fact]
        public void AddAdminRefusesATakenLoginAndChangesAnAdministrator()
        {
            var admin = Make.Admin();
            string login = Site.Unique("adm");
            admin.PostBack("/Admin/Sys/RoleEdit.aspx", "txtRoleName", Site.Unique("组"), "BtnSave", "保存");
            admin.PostBack("/Admin/Sys/AddAdmin.aspx", "txtName", "甲", "txtLogin", login, "txtPass", "p1", "dropRole", "1", "BtnSave", "保存");
            int id = Site.Count("select ID from zp_Admin where AdminLogin=@id", login);

            string page = admin.PostBack("/Admin/Sys/AddAdmin.aspx", "txtName", "乙", "txtLogin", login, "txtPass", "p2", "BtnSave", "保存");
            Assert.Contains("登陆名重复", page);
            Assert.Equal(1, Site.CountRows("zp_Admin where AdminLogin=@id", login));

            // Changing the name leaves the role, and the password unless 修改密码 is ticked, as they were.
            page = admin.PostBack("/Admin/Sys/AddAdmin.aspx?id=" + id, "txtName", "丙", "BtnSave", "保存");
            Assert.Contains("修改成功", page);
            Assert.Equal("丙", Site.Scalar("select AdminName from zp_Admin where ID=@id", id));
            Assert.Equal(SoftClass.Instance.MD5("p1"), Site.Scalar("select AdminPass from zp_Admin where ID=@id", id));
            Assert.Equal(1, Site.Count("select RoleId from zp_Admin where ID=@id", id));
            admin.PostBack("/Admin/Sys/AddAdmin.aspx?id=" + id, "CheckBox1", "on", "txtPass", "p3", "BtnSave", "保存");
            Assert.Equal(SoftClass.Instance.MD5("p3"), Site.Scalar("select AdminPass from zp_Admin where ID=@id", id));
            // A browser posts the disabled password box only once ticking 修改密码 has enabled it; the new password logs in.
            Assert.Contains("onclick=\"txtPass.disabled=!this.checked\"", admin.Get("/Admin/Sys/AddAdmin.aspx?id=" + id));
            var user = new Browser();
            Login(user, login, "p3");
            Assert.Equal("/Admin/index.aspx", user.Location.AbsolutePath);
        }

        [Fact]
        public void AdminAndRoleListsDeleteTheTickedRowsButNeverTheFirst()
        {
            var admin = Make.Admin();
            string login = Site.Unique("adm"), roleName = Site.Unique("组"), name = Site.Unique("丁");
            admin.PostBack("/Admin/Sys/AddAdmin.aspx", "txtName", name, "txtLogin", login, "txtPass", "p1", "BtnSave", "保存");
            admin.PostBack("/Admin/Sys/RoleEdit.aspx", "txtRoleName", roleName, "BtnSave", "保存");
            int id = Site.Count("select ID from zp_Admin where AdminLogin=@id", login);
            int roleId = Site.Count("select ID from zp_Role where RoleName=@id", roleName);

            string page = admin.Get("/Admin/Sys/AdminManage.aspx");
            Assert.Contains(login, page);
            Assert.Contains("AddAdmin.aspx?id=" + id, page);
            TickAndPost(admin, "/Admin/Sys/AdminManage.aspx", "linkDel", id, 1);
            Assert.Equal(0, Site.CountRows("zp_Admin where ID=@id", id));
            Assert.Equal(1, Site.CountRows("zp_Admin where ID=@id", 1));
            Assert.Equal(1, Site.CountRows("zp_Log where LogContent=@id", "删除了管理员" + name));

            Assert.Contains(roleName, admin.Get("/Admin/Sys/RoleManage.aspx"));
            TickAndPost(admin, "/Admin/Sys/RoleManage.aspx", "linkDel1", roleId, 1);
            Assert.Equal(0, Site.CountRows("zp_Role where ID=@id", roleId));
            Assert.Equal(1, Site.CountRows("zp_Role where ID=@id", 1));
        }

        [Fact]
        public void VisitorMessagesAreListedAndDeleted()
        {
            string title = Site.Unique("留言");
            int id = new global::Job.BLL.Zp_MessageBLL().Add(new global::Job.Model.Zp_MessageModel
            {
                Title = title, Content = "网站很好用", UName = "李四", UPhone = "13800000000", UEmail = "li@example.com", Type = ""
            });
            var admin = Make.Admin();

            string page = admin.Get("/Admin/Sys/Message.aspx");
            Assert.Contains(title, page);
            Assert.Contains("网站很好用", page);

            page = TickAndPost(admin, "/Admin/Sys/Message.aspx", "linkDel", id);
            Assert.Contains("删除成功", page);
            Assert.Equal(0, Site.CountRows("zp_Message where ID=@id", id));
        }

        [Fact]
        public void IndustriesAreAddedRenamedAndFlaggedAndShowInTheSiteLists()
        {
            var admin = Make.Admin();
            string name = Site.Unique("行业");
            string page = admin.PostBack("/Admin/Sys/Trade.aspx", "txtTName", name, "txtSort", "3", "btnAdd", "增加");
            Assert.Contains("增加成功", page);
            int id = Site.Count("select trade_ID from zp_Trade where trade_Name=@id", name);

            page = admin.Get("/Admin/Sys/Trade.aspx");
            string row = Regex.Match(page, "name=\"([^\"]+)\\$hidid\"[^>]*value=\"" + id + "\"").Groups[1].Value;
            page = admin.PostBackFrom(page, row + "$txt1", name + "改", row + "$txt3", "9", "__EVENTTARGET", "linkSave");
            Assert.Contains("保存成功", page);
            Assert.Equal(9, Site.Count("select sort from zp_Trade where trade_ID=@id", id));

            admin.Get("/Admin/Sys/Trade.aspx?topid=0&tid=" + id);
            Assert.Equal(1, Site.Count("select IsTop from zp_Trade where trade_ID=@id", id));

            // The industry list that BasicTableBiz.GetTrade hands CommonRequest's verCalling and the industry selects.
            var trades = new zp_Dao.BasicTableDao().GetTrade().Tables[0].Select("trade_ID=" + id);
            Assert.Equal(name + "改", trades.Single()["trade_Name"]);
            Assert.Equal(0, Convert.ToInt32(trades.Single()["ParentID"]));
        }

        [Fact]
        public void CachesPageRewritesTheCacheFiles()
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR") ?? "../../.run/test", "open", "CacheFile", "Cache_Ad.txt");
            File.WriteAllText(file, "old");
            var admin = Make.Admin();

            Assert.StartsWith("更新成功!", admin.Get("/Admin/Caches.aspx"));
            Assert.True(DateTime.Parse(File.ReadAllText(file)) > DateTime.Now.AddMinutes(-5));
        }

        [Fact]
        public void LogOutRemovesTheAdminCookies()
        {
            var admin = Make.Admin();
            Assert.Equal("admin", admin.Cookie("xn_UserName"));

            admin.Get("/Admin/LogOut.aspx");

            Assert.Equal("/", admin.Location.AbsolutePath);
            Assert.Equal("", admin.Cookie("xn_UserName"));
            Assert.Equal("", admin.Cookie("xn_Type"));
            Assert.Equal("", admin.Cookie("xn_RoleId"));
            Assert.Equal("", admin.Cookie("xn_AName"));
            Assert.Contains("top.location='/Admin/U88Joblogincqwxccba2011.aspx'", admin.Get("/Admin/Right.aspx"));
        }
    }
}
