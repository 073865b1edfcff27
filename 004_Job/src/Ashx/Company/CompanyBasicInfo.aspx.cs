/*
 * Ajax endpoint that saves the logged-in company's basic profile when ver is "companyBasicSave"
 * and answers with {"message":"ok"} or {"message":"error"}. Page_Load reads the form fields.
 * CompanyVal reads the same fields again and checks required values, lengths, email format and
 * email uniqueness. On success, the company is looked up by the UserID key and Update_Company
 * receives three objects: the company fields, the visibility flags (Mzp_ComOpen) and the user's
 * email. Any other ver value passes through the switch without writing anything here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Job.Common;
using zp_Biz;
using zp_Model;

namespace Job.Ashx.Company
{
    public partial class CompanyBasicInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            switch (Request["ver"])
            {
                //企业基本修改, 保存>
                case "companyBasicSave":
                    // Field names do not match their targets. hidCompanyPorperty feeds Pro_ID,
                    // hidCalling feeds Trade_ID, and selArea, selArea1 and selArea2 feed
                    // City_Code, City_Code_Area and City_Code_Area1.
                    var txtendDate = Request.Form["hidCompanyPorperty"];
                    var txtBase = Request.Form["hidCalling"];
                    var size = Request.Form["selSize"];
                    var proviceID = Request.Form["selArea"];
                    var cityID = Request.Form["selArea1"];
                    var area = Request.Form["selArea2"];
                    var txtAddress = Request.Form["txtAddress"];
                    var txtBus = Request.Form["txtBus"];
                    var txtHomePage = Request.Form["txtHomePage"];
                    // Newlines become <br /> for storage. txtInfo must be present in the form,
                    // because Replace is called on it before CompanyVal runs.
                    var txtInfo = Request.Form["txtInfo"].Replace("\n", "<br />");
                    var txtLinkPerson = Request.Form["txtLinkPerson"];
                    var txtLinkPhone = Request.Form["txtLinkPhone"];
                    var txOther = Request.Form["txtOther"];
                    var txtEmail = Request.Form["txtEmail"];
                    // The three checkbox flags use the Request indexer, which searches the query
                    // string, the form, cookies and server variables, rather than Request.Form.
                    // ConvertHelper.ToBoolean turns them into the visibility flags.
                    var chk_Pe = Request["chkPe"];
                    var chk_Ph = Request["chkPh"];
                    var chk_Email = Request["chkEmail"];

                    var message = "";
                    // CompanyVal sees txtInfo before the <br /> replacement, so the 4500 limit
                    // counts raw text. Each newline adds 5 characters once replaced, so 4500
                    // characters with 10 newlines are stored as 4550.
                    if (CompanyVal())
                    {
                        var userId = SoftClass.Instance.GetByKey("UserID");
                        zp_CompanyBiz zpComp = new zp_CompanyBiz();
                        // The company row is found by the current user id. Its Com_ID ties
                        // together the company update and the Mzp_ComOpen record.
                        zp_Company com = zpComp.GetCompany(new zp_Company { User_ID = ConvertHelper.ToInt32(userId) });

                        // BasicStatus is set to true on every successful save, whatever the
                        // checkbox values are.
                        zpComp.Update_Company(new zp_Company
                            {
                                Com_Address = txtAddress,
                                Com_Bus = txtBus,
                                Com_Phone = txtLinkPhone,
                                Com_PhoneOther = txOther,
                                Com_People = txtLinkPerson,
                                Com_Info = txtInfo,
                                Pro_ID = ConvertHelper.ToInt32(txtendDate),
                                Size_ID = ConvertHelper.ToInt32(size),
                                Com_URL = txtHomePage,
                                Trade_ID = ConvertHelper.ToInt32(txtBase),
                                City_Code = ConvertHelper.ToInt32(proviceID),
                                City_Code_Area = ConvertHelper.ToInt32(cityID),
                                City_Code_Area1 = ConvertHelper.ToInt32(area),
                                Com_ID = com.Com_ID,
                            },
                            new Mzp_ComOpen
                            {
                                BasicStatus = true,
                                Com_ID = com.Com_ID,
                                IsOpenEmail = ConvertHelper.ToBoolean(chk_Email),
                                IsOpenLinkPerson = ConvertHelper.ToBoolean(chk_Pe),
                                IsOpenLinkPhone = ConvertHelper.ToBoolean(chk_Ph)
                            },
                            new zp_User()
                            {
                                User_ID = ConvertHelper.ToInt32(userId),
                                User_Email = txtEmail.ToString()
                            });
                        message = "ok";
                    }
                    else
                    {
                        message = "error";
                    }
                    // Clear drops anything already buffered so the body is only the JSON text. End
                    // then stops the rest of the page from running.
                    Response.Clear();
                    Response.Write("{\"message\":\"" + message + "\"}");
                    Response.End();
                    break;
            }
        }

        //企业资料修改验证

        private bool CompanyVal()
        {
            //所有选项

            var txtePorperty = Request.Form["hidCompanyPorperty"];
            // Only some fields are required: property, industry, size, province, address, email,
            // info, link person and link phone. City, area, bus, home page and other phone may be
            // empty.
            var txtBase = Request.Form["hidCalling"];
            var size = Request.Form["selSize"];
            var provice = Request.Form["selArea"];
            var city = Request.Form["selArea1"];
            var area = Request.Form["selArea2"];
            var txtAddress = Request.Form["txtAddress"];
            var txtBus = Request.Form["txtBus"];
            var txtHomePage = Request.Form["txtHomePage"];
            var txtInfo = Request.Form["txtInfo"];
            var txtLinkPerson = Request.Form["txtLinkPerson"];
            var txtLinkPhone = Request.Form["txtLinkPhone"];
            var txOther = Request.Form["txtOther"];
            var txtEmail = Request.Form["txtEmail"];

            //不通过条件

            if (string.IsNullOrEmpty(txtBase)
                || string.IsNullOrEmpty(txtePorperty)
                || string.IsNullOrEmpty(size)
                || string.IsNullOrEmpty(provice)
                || string.IsNullOrEmpty(txtAddress)
                || string.IsNullOrEmpty(txtEmail)
                || string.IsNullOrEmpty(txtInfo)
                || string.IsNullOrEmpty(txtLinkPerson)
                || string.IsNullOrEmpty(txtLinkPhone))
            {
                return false;
            }
            // Optional fields are still length-checked. The limits are address 200, bus 200, home
            // page 100, info 4500, link person 50, link phone 50, other 100 and email 60. The
            // first field over its limit ends validation.
            if (!ControlValidator.MaxLen(txtAddress, 200))
            {
                return false;
            }
            if (!ControlValidator.MaxLen(txtBus, 200))
            {
                return false;
            }
            if (!ControlValidator.MaxLen(txtHomePage, 100))
            {
                return false;
            }
            if (!ControlValidator.MaxLen(txtInfo, 4500))
            {
                return false;
            }
            if (!ControlValidator.MaxLen(txtLinkPerson, 50))
            {
                return false;
            }
            if (!ControlValidator.MaxLen(txtLinkPhone, 50))
            {
                return false;
            }
            if (!ControlValidator.MaxLen(txOther, 100))
            {
                return false;
            }
            if (!ControlValidator.MaxLen(txtEmail, 60))
            {
                return false;
            }
            if (!ControlValidator.RegexValidator(txtEmail, "^\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*$"))
            {
                return false;
            }
            else
            {
                zp_UserBiz user = new zp_UserBiz();
                // This fails when another user already has this email. The current user's own id
                // is passed so that keeping one's own address is allowed.
                if (user.User_EmailRepeatNotMe(new zp_User { User_Email = txtEmail, User_ID = ConvertHelper.ToInt32(SoftClass.Instance.GetByKey("UserID")) }))
                {
                    return false;
                }
            }
            // Reached only when every earlier check passed.
            return true;
        }
    }
}
