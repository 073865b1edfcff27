/*
 * Second step of company registration, filled only on the first GET. It redirects to
 * Company_Login.aspx when ValidatorPage.ValidateCompanyCook("UserID") returns true; otherwise it
 * loads the company by the stored UserID value along with the user's details, and copies the
 * company name, user name, contact person, phone and email into public strings and inputs. It then
 * fills the area list and the company size list from BasicTableBiz tables.
 */
using System;
using System.Data;

using System.Web;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using zp_Biz;
using zp_Model;
using Job.Common;

namespace Job.Company
{
public class Company_RegisterTwo : System.Web.UI.Page
{
    protected HtmlSelect selSize;
    protected HtmlSelect selArea;
    protected HtmlInputText txtLinkPerson;
    protected HtmlInputText txtLinkPhone;
    protected HtmlInputText txtEmail;

    /// <summary>
    /// These stay empty on postbacks, since Page_Load sets them only when IsPostBack is false.
    /// </summary>
    public string txtUserName = "";
    public string txtCompanyName = "";
    public string userID = "";//得到成功的ID
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!(IsPostBack))
        {
            //检查是否有权限
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                Response.Redirect("Company_Login.aspx");
                return;
            }
            userID = SoftClass.Instance.GetByKey("UserID");
            zp_CompanyBiz biz = new zp_CompanyBiz();
            zp_Company com = biz.GetCompany(new zp_Company() { User_ID = ConvertHelper.ToInt32(userID) });//根据userID得到公司的信息

            txtCompanyName = com.Com_Name;
            txtUserName = SoftClass.Instance.GetByKey("UserName");

            //得到联系人电话email
            zp_UserBiz Userbiz = new zp_UserBiz();
            zp_User modeluser = Userbiz.GetUserAllInfo(SoftClass.Instance.GetByKey("UserID"));

            txtEmail.Value = modeluser.User_Email;
            txtLinkPerson.Value = com.Com_People;
            txtLinkPhone.Value = com.Com_Phone;

            //公司地区
            DataTable cityTable = BasicTableBiz.Instance.GetCityChild("-1").Tables[0];
             // A blank first entry means no area is chosen until the user picks one.
             selArea.Items.Add(new ListItem("", ""));
            foreach (DataRow cityRow in cityTable.Rows)
            {
                selArea.Items.Add(new ListItem(cityRow["city_Name"].ToString(), cityRow["city_ID"].ToString()));
            }
            // The table is disposed once its rows have been copied into the list items.
            cityTable.Dispose();

            //公司规模
            DataTable sizeTable = BasicTableBiz.Instance.GetCompanySize().Tables[0];
            foreach (DataRow sizeRow in sizeTable.Rows)
            {
                selSize.Items.Add(new ListItem(sizeRow["size_Name"].ToString(), sizeRow["size_ID"].ToString()));
            }
        }

    }
}
}
