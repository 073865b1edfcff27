/*
 * Personal registration page that lists recently joined companies and creates a personal account.
 * On the first request bindCompany builds newCompany as HTML list items. btnRegister_Click checks
 * the name and email, registers the user, stores the name, id and type under SoftClass.Instance
 * keys and then redirects to RegisterOK.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using zp_Biz;
using zp_Model;
using Job.Common;

namespace Job.Personal
{
    public partial class Personal_Register1 : System.Web.UI.Page
    {
        /// <summary>
        /// HTML fragment of li elements built by bindCompany; empty on postbacks because it is
        /// filled only on the first request.
        /// </summary>
        public string newCompany = "";

        //****************加载方法************************    
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bindCompany();
            }
        }
        //****************绑定公司*************************
        private void bindCompany()
        {
            //绑定最新加入公司
            zp_ReleaseJobBiz rbiz = new zp_ReleaseJobBiz();
            DataSet dsNewCompany = rbiz.GetNewJobTopCom("5");
            string comid, comname;
            foreach (DataRow dr in dsNewCompany.Tables[0].Rows)
            {
                comid = dr["com_ID"].ToString();
                comname = dr["com_Name"].ToString();
                // Name and id are HTML-encoded, and the visible text is shortened by SubString
                // with 15 while the title keeps the full name.
                newCompany = newCompany + " <li class=\"lst1 li0 \" ><a title=\"" + HttpUtility.HtmlEncode(comname) + "\" href=\"/Job/Job_CompanyDetail_" + HttpUtility.HtmlEncode(comid) + ".html\">" + HttpUtility.HtmlEncode(SoftClass.Instance.SubString(comname, 15)) + "</a></li>";
            }
        }
        //****************注册*************************
        protected void btnRegister_Click(object sender, EventArgs e)
        {
            zp_UserBiz ubll = new zp_UserBiz();
            // Every field is trimmed except the password, which goes through
            // SoftClass.Instance.MD5 before being stored; User_Type 0 matches the UserType value
            // stored after success.
            zp_User user = new zp_User() { User_Name = txtUserName.Value.Trim(), User_Email = txtEmail.Value.Trim(), User_Pwd = SoftClass.Instance.MD5(txtPassword.Value), User_Type = 0 };
            int userId;
            // Names shorter than 3 characters after trimming are rejected before the duplicate
            // checks run, because || stops at the first true test.
            if (user.User_Name.Length < 3 || ubll.User_Repeat(user) || ubll.User_EmailRepeat(user))
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('注册失败,用户名不可用或邮箱已被注册!');</script>");
            else if (ubll.User_RegisterPer(user, out userId))
            {
                SoftClass.Instance.SetByKey("UserName", user.User_Name);
                SoftClass.Instance.SetByKey("UserID", userId.ToString());
                SoftClass.Instance.SetByKey("UserType", "0");
                Response.Redirect("RegisterOK.aspx");
            }
        }
    }
}
