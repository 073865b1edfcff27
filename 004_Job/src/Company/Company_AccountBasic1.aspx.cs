/*
 * Fills the company account form on first load. A failed login check sends the browser to
 * Company_Login.aspx. Otherwise the company record, the user's email and the lookup selections are
 * loaded. The three area lists cascade, each level filtered by a parent code saved on the company.
 * The visibility checkboxes come from a separate record keyed by Com_ID. Nothing here runs on
 * postback.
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
    public partial class Company_AccountBasic1 : System.Web.UI.Page
    {
        public string txtUserName = "";
        public string txtCompanyName = "";
        public string userID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A true result means the login check failed.
                if (ValidatorPage.ValidateCompanyCook("UserID"))
                {
                    Response.Redirect("Company_Login.aspx");
                }
                else
                {
                    userID = SoftClass.Instance.GetByKey("UserID");
                    zp_CompanyBiz comBiz = new zp_CompanyBiz();
                    zp_Company comModel = comBiz.GetCompany(new zp_Company { User_ID = ConvertHelper.ToInt32(userID) });
                    txtCompanyName = comModel.Com_Name;
                    txtUserName = SoftClass.Instance.GetByKey("UserName");
                    //会员内容
                    zp_UserBiz userBiz = new zp_UserBiz();
                    zp_User userModel = userBiz.GetUserAllInfo(SoftClass.Instance.GetByKey("UserID"));
                    txtEmail.Value = userModel.User_Email;

                    txtLinkPerson.Value = comModel.Com_People;
                    txtLinkPhone.Value = comModel.Com_Phone;
                    txtOther.Value = comModel.Com_PhoneOther;
                    // Stored descriptions use "<br />" for line breaks; they become newlines again
                    // for the text area.
                    txtInfo.Value = comModel.Com_Info.Replace("<br />", "\n");
                    txtHomePage.Value = comModel.Com_URL;
                    txtBus.Value = comModel.Com_Bus;
                    txtAddress.Value = comModel.Com_Address;
                    hidCompanyPorperty.Value = comModel.Pro_ID.ToString();
                    BasicTableBiz tbBaseInfo = BasicTableBiz.Instance;
                    // Takes the name from the first returned row, so a Pro_ID with no matching row
                    // throws at Rows[0].
                    spCompanyPorperty.InnerHtml = tbBaseInfo.GetCompanyPorperty(comModel.Pro_ID.ToString()).Tables[0].Rows[0]["pro_Name"].ToString();
                    hidCalling.Value = comModel.Trade_ID.ToString();
                    spCalling.InnerHtml = tbBaseInfo.GetTradeByTradeID("trade_ID", comModel.Trade_ID.ToString()).Tables[0].Rows[0]["trade_Name"].ToString();
                    DataTable dt;
                    DataRow row;
                    //预加载城市
                    dt = BasicTableBiz.Instance.GetCityChild("-1").Tables[0];
                    // The blank first item shifts positions by one, so index is raised before use
                    // and Items[index] is the list item just added for this row.
                    selArea.Items.Add(new ListItem("", ""));
                    var index = 0;
                    foreach (DataRow citylist in dt.Rows)
                    {
                        row = citylist;
                        index = index + 1;
                        selArea.Items.Add(new ListItem(row["city_Name"].ToString(), row["city_ID"].ToString()));
                        // IDs are compared as text, so City_Code must match city_ID exactly to be
                        // preselected.
                        if (row["city_ID"].ToString() == comModel.City_Code.ToString())
                            selArea.Items[index].Selected = true;
                    }
                    dt.Dispose();
                    //预加载省市
                    dt = BasicTableBiz.Instance.GetCityCTE(comModel.City_Code.ToString()).Tables[0];
                    selArea1.Items.Add(new ListItem("", ""));
                    int indexP = 0;
                    // dt.Select filters the in-memory table, so an empty result just leaves the
                    // list with its blank item.
                    foreach (DataRow citylist in dt.Select("ParentID=" + comModel.City_Code))
                    {
                        row = citylist;
                        indexP = indexP + 1;
                        selArea1.Items.Add(new ListItem(row["city_Name"].ToString(), row["city_ID"].ToString()));
                        if (row["city_ID"].ToString() == comModel.City_Code_Area.ToString())
                            selArea1.Items[indexP].Selected = true;
                    }
                    //市
                    int indexP2 = 0;
                    selArea2.Items.Add(new ListItem("", ""));
                    foreach (DataRow citylist in dt.Select("ParentID=" + comModel.City_Code_Area))
                    {
                        row = citylist;
                        indexP2 = indexP2 + 1;
                        selArea2.Items.Add(new ListItem(row["city_Name"].ToString(), row["city_ID"].ToString()));
                        if (row["city_ID"].ToString() == comModel.City_Code_Area1.ToString())
                            selArea2.Items[indexP2].Selected = true;
                    }
                    dt.Dispose();
                    //预加载公司规模
                    dt = BasicTableBiz.Instance.GetCompanySize().Tables[0];
                    // This list has no blank item, so vn is raised after use and equals the row's
                    // position.
                    int vn = 0;
                    foreach (DataRow size in dt.Rows)
                    {
                        row = size;
                        selSize.Items.Add(new ListItem(row["size_Name"].ToString(), row["size_ID"].ToString()));
                        if (row["size_ID"].ToString() == comModel.Size_ID.ToString())
                        {
                            selSize.Items[vn].Selected = true;
                        }
                        vn = vn + 1;
                    }
                    // The visibility flags live in their own record keyed by the company's Com_ID,
                    // not by the user ID.
                    MComIsOpen comOpen = ComIsOpen.Instance.GetModel(comModel.Com_ID.ToString());
                    this.chkEmail.Checked = comOpen.IsOpenEmail;
                    this.chkLinkPhone.Checked = comOpen.IsOpenLinkPhone;
                    this.chkLinkPerson.Checked = comOpen.IsOpenLinkPerson;
                }
            }
        }
    }
}
