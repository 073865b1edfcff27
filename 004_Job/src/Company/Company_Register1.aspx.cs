/*
 * Company registration step one. On the first request it builds newPersonal, an HTML list of the
 * 12 newest resumes. On postback it reads the form fields and rejects a user name or email already
 * taken, with a message in msg. Otherwise it registers the user together with the company, stores
 * the login keys and moves to step two.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using zp_Biz;
using zp_Model;
using Job.Common;

namespace Job.Company
{
    public class Company_Register1 : System.Web.UI.Page
    {
       
 
        public string newPersonal = "";
        public string msg = "";

        protected void Page_Load(object sender, EventArgs e)
        {
                if (!IsPostBack)
            {
                //获取最新上传的简历数据
                zp_ResumeBiz resbiz = new zp_ResumeBiz();

                // Each resume field is encoded for its place in the markup. The ID is URL-encoded
                // into the link, and the text fields are HTML-encoded.
                DataSet ds = resbiz.GetAllResume(12); //显示最新的12条数据

                string resid;
                string username;
                string JobSortName;
                string workYearName;

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    resid = HttpUtility.UrlEncode(dr["res_ID"].ToString());
                    username = HttpUtility.HtmlEncode(dr["ub_name"].ToString());
                    JobSortName = HttpUtility.HtmlEncode(dr["Jw_JobSort"].ToString());
                    workYearName = HttpUtility.HtmlEncode(dr["wt_Name"].ToString());

                    //新会员
                    newPersonal = newPersonal + " <li class=\"lst1 li0 \" ><a title=\"" + username + "\" href=\"/ResumeDetail_" + resid + ".html\"><span class=\"red\"><b>" + username + "</b></span>期望<span class=\"red\">" +  JobSortName + "</span>职位 <span class=\"red\">" + workYearName + "</span>年工作经验</a></li>";                  

                }
            }
            else
            {
                //注册第一步：用户、公司、计数和隐私设置在一个事务中写入，然后登录并进入第二步
                zp_UserBiz ub = new zp_UserBiz();
                Mzp_Config cfg = Bzp_Config.Instance.GetModelCache();
                // The password is stored as the MD5 result. The role comes from site
                // configuration, and expiry is that many days from now; WebCompanyDay 30 expires a
                // month out.
                zp_User user = new zp_User { User_Name = Request.Form["txtUserName"], User_Pwd = SoftClass.Instance.MD5(Request.Form["txtPassword"]), User_Email = Request.Form["txtEmail"], User_Type = 1, User_Role = cfg.WebCompanyUserRole, User_EndTim = DateTime.Now.AddDays(cfg.WebCompanyDay) };
                // Either duplicate stops the request here with msg set and nothing written.
                if (ub.User_Repeat(user) || ub.User_EmailRepeat(user))
                {
                    msg = "该用户名或电子邮件已被注册!";
                    return;
                }
                int userId;
                // The new user's ID comes back through the out parameter and is the value stored
                // under "UserID".
                ub.User_Register(user, new zp_Company { Com_Name = Request.Form["txtCompanyName"], Com_Phone = Request.Form["txtLinkPhone"], Com_People = Request.Form["txtLinkPerson"] }, out userId);
                // These keys are what later pages read as the logged-in company. ComLogoUpLoad,
                // for example, reads "UserID".
                SoftClass.Instance.SetByKey("UserName", user.User_Name);
                SoftClass.Instance.SetByKey("UserID", userId.ToString());
                SoftClass.Instance.SetByKey("UserRole", user.User_Role.ToString());
                SoftClass.Instance.SetByKey("UserType", "1");
                Response.Redirect("Company_RegisterTwo.aspx");
            }
           
        }
    }
}
