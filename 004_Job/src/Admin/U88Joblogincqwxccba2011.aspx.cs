using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using Job.Common;
using zp_Biz;
using zp_Model;
namespace Job.Admin
{
    public partial class U88Joblogincqwxccba2011 : System.Web.UI.Page
    {
        #region

        private string info_Content;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (!Page.IsPostBack)
                {
                    Response.Expires = 0;
                    Response.CacheControl = "no-cache";
                }
            }
        }

        #region
        /// <summary>
        /// 检测用户是否存在，存在则登录，否则提示出错
        /// </summary>
        /// <returns>0登录成功，1验证码不正确，2用户名密码未填，3验证码过期 , 4用户名和密码不正确!</returns>
        private int CheckUserLogin()
        {
            string check_Code;
            Mzp_Admin myAdmin = new Mzp_Admin();
            if (Session[Config.GetCheckCodeSessionKey()] == null)
            {
                info_Content = "验证码过期！";
                return 3;
            }
            string cookie_Code = Session[Config.GetCheckCodeSessionKey()].ToString();
            Session.Remove(Config.GetCheckCodeSessionKey());
            myAdmin.AdminLogin = txt_UserName.Text.Trim();
            myAdmin.AdminPass = SoftClass.Instance.MD5(txt_Password.Text);
            check_Code = txt_CheckCode.Text.Trim();
            if (check_Code != cookie_Code)
            {
                info_Content = "验证码错误！";
                return 1;
            }
            if ((myAdmin.AdminLogin == "") || (txt_Password.Text == ""))
            {
                info_Content = "用户名和密码均不可为空！";
                return 2;
            }
            Bzp_Admin ba = new Bzp_Admin();
            Mzp_Admin model = new Mzp_Admin();
            model = ba.User_Login(myAdmin);
            bool flag;
            if (model.ID > 0)
            {
                flag = true;
            }
            else
            {
                flag = false;
                Bzp_Log.Instance.Add("", DateTime.Now.ToString(), "使用登陆名" + this.txt_UserName.Text.Trim() + "登陆失败!", SoftClass.Instance.GetClientIP());
            }
            if (flag)
            {
                ba.Update(txt_UserName.Text.Trim());
                ba.UpdateIp(SoftClass.Instance.GetClientIP(), txt_UserName.Text.Trim());
                ba.Update(DateTime.Now, txt_UserName.Text.Trim());
                SoftClass.Instance.SetByKey(Config.GetUserNameSessionKey(), model.AdminLogin);
                SoftClass.Instance.SetByKey(Config.GetRoleSessionKey(), model.RoleId.ToString());
                SoftClass.Instance.SetByKey(Config.GetAdminLoginSessionKey(), model.AdminName);
                SoftClass.Instance.SetByKey(Config.GetTypeSessionKey(), "2");                
                Bzp_Log.Instance.Add(Config.GetUserName(), DateTime.Now.ToString(), "使用登陆名" + this.txt_UserName.Text.Trim() + "登陆成功!", SoftClass.Instance.GetClientIP());
                Response.Redirect("index.aspx");
            }
            else
            {
                info_Content = "用户名或密码不正确！";
                return 4;
            }
            return 0;
        }

        #endregion

        protected void ibut_Login_Click(object sender, ImageClickEventArgs e)
        {
            if (CheckUserLogin() != 0)
                MessBox.Alert(info_Content, Page);

        }
    }
}
