/*
 * Prepares the job publishing form on first load. Without a valid company login the browser goes
 * to Company_Login.aspx. Otherwise the company name, the user's email and the company phone go
 * into public fields, and the end date defaults to seven days ahead. Every drop-down is then
 * filled from lookup tables. The area lists cascade as on the account page, starting from the
 * company's saved city codes, so a new posting starts at the company's location. The other lists
 * have no blank entry and nothing preselected, so each shows its first option.
 */
#region Using Directives
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Security.Cryptography;
using Job.Common;
using zp_Model;
using zp_Biz;
#endregion

namespace Job.Company
{
    public partial class Company_JobPublish : System.Web.UI.Page
    {
        /// <summary>
        /// Plain strings, not controls, set once from the company and user records.
        /// </summary>
        public string txtLinkPhone = "";
        public string txtEmail = "";
        /// <summary>
        /// 公司名称
        /// </summary>
        public string txtCompanyName = "";
        public string userID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A true result means the login check failed, so the form is never filled.
                if (ValidatorPage.ValidateCompanyCook("UserID"))
                {
                    Response.Redirect("Company_Login.aspx");
                }
                else
                {
                    //基本信息
                    userID = SoftClass.Instance.GetByKey("UserID");
                    zp_CompanyBiz companyBiz = new zp_CompanyBiz();
                    zp_Company com = companyBiz.GetCompany(new zp_Company { User_ID = ConvertHelper.ToInt32(userID) });
                    txtCompanyName = com.Com_Name;

                    zp_UserBiz userBiz = new zp_UserBiz();
                    zp_User model = userBiz.GetUserAllInfo(SoftClass.Instance.GetByKey("UserID"));
                    // The email comes from the user record, the phone from the company record.
                    txtEmail = model.User_Email;
                    txtLinkPhone = com.Com_Phone;
                    // Proposes a closing date one week out in yyyy-MM-dd, e.g. opened on a Monday
                    // it shows the following Monday.
                    txtEndTime.Value = DateTime.Now.AddDays(7).ToString("yyyy-MM-dd");
                    DataTable dt;
                    DataRow row;
                    //预加载城市
                    dt = BasicTableBiz.Instance.GetCityChild("-1").Tables[0];
                    // The blank first item makes Items[index] line up with the row just added,
                    // because index is raised first.
                    selArea.Items.Add(new ListItem("", ""));
                    var index = 0;
                    foreach (DataRow citylist in dt.Rows)
                    {
                        row = citylist;
                        index = index + 1;
                        selArea.Items.Add(new ListItem(row["city_Name"].ToString(), row["city_ID"].ToString()));
                        if (row["city_ID"].ToString() == com.City_Code.ToString())
                            selArea.Items[index].Selected = true;
                    }
                    dt.Dispose();
                    //预加载省市
                    dt = BasicTableBiz.Instance.GetCityCTE(com.City_Code.ToString()).Tables[0];
                    selArea1.Items.Add(new ListItem("", ""));
                    int indexP = 0;
                    foreach (DataRow citylist in dt.Select("ParentID=" + com.City_Code))
                    {
                        row = citylist;
                        indexP = indexP + 1;
                        selArea1.Items.Add(new ListItem(row["city_Name"].ToString(), row["city_ID"].ToString()));
                        if (row["city_ID"].ToString() == com.City_Code_Area.ToString())
                            selArea1.Items[indexP].Selected = true;
                    }
                    //市
                    int indexP2 = 0;
                    selArea2.Items.Add(new ListItem("", ""));
                    foreach (DataRow citylist in dt.Select("ParentID=" + com.City_Code_Area))
                    {
                        row = citylist;
                        indexP2 = indexP2 + 1;
                        selArea2.Items.Add(new ListItem(row["city_Name"].ToString(), row["city_ID"].ToString()));
                        if (row["city_ID"].ToString() == com.City_Code_Area1.ToString())
                            selArea2.Items[indexP2].Selected = true;
                    }
                    dt.Dispose();

                    //预加载工作性质
                    dt = BasicTableBiz.Instance.GetJobNature().Tables["zp_JobNature"];
                    // Options are added in row order with no blank entry and nothing preselected.
                    foreach (DataRow dr in dt.Rows)
                    {
                        row = dr;
                        selWn.Items.Add(new ListItem(row["jn_Name"].ToString(), row["jn_ID"].ToString()));
                    }
                    dt.Dispose();
                    //工作经验
                    dt = BasicTableBiz.Instance.GetJobExperience().Tables["zp_JobExperience"];
                    foreach (DataRow dr in dt.Rows)
                    {
                        row = dr;
                        selExp.Items.Add(new ListItem(row["exp_Name"].ToString(), row["exp_ID"].ToString()));
                    }
                    dt.Dispose();
                    //学历
                    dt = BasicTableBiz.Instance.GetQualification().Tables["zp_Qualification"];
                    foreach (DataRow dr in dt.Rows)
                    {
                        row = dr;
                        selQua.Items.Add(new ListItem(row["qua_Name"].ToString(), row["qua_ID"].ToString()));
                    }
                    dt.Dispose();
                    //掌握语言技能
                    dt = BasicTableBiz.Instance.GetLanguage().Tables["zp_Language"];
                    foreach (DataRow dr in dt.Rows)
                    {
                        row = dr;
                        selLan.Items.Add(new ListItem(row["lan_Name"].ToString(), row["lan_ID"].ToString()));
                    }
                    dt.Dispose();
                    //语言等级
                    dt = BasicTableBiz.Instance.GetLanguageQualification().Tables["zp_LanguageQualification"];
                    foreach (DataRow dr in dt.Rows)
                    {
                        row = dr;
                        selLq.Items.Add(new ListItem(row["lq_Name"].ToString(), row["lq_ID"].ToString()));
                    }
                    dt.Dispose();
                    //预加载月薪
                    dt = BasicTableBiz.Instance.GetJobMoney().Tables["zp_JobMoney"];
                    foreach (DataRow dr in dt.Rows)
                    {
                        row = dr;
                        selMoney.Items.Add(new ListItem(row["money_Name"].ToString(), row["money_ID"].ToString()));
                    }
                    // Each table is disposed once its list is filled, since the list items already
                    // hold the name and ID strings.
                    dt.Dispose();
                }
            }
        }
    }
}
