/*
 * Admin page that edits the company profile of the user whose ID arrives in the "cid" query
 * string. Every request starts in Page_Load, which sets user_id and loads the company row for that
 * user. On the first request it fills the form in one of two ways: from the saved row with its
 * dropdowns and area selects preselected, or with empty lists when no row exists. In both cases it
 * then shows the user's email, the current resume-browse count and the role's allowed total.
 * BtnSave_Click checks the count against that total. It then builds a model from the controls
 * through GetModel, updates or inserts depending on whether a row already exists, stores the count
 * on success, and updates the email afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Job.Common;
using zp_Biz;
using zp_Dao;
using zp_Model;
namespace Job.Admin.User
{
    public class CompanyEdit : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected LinkButton likSave;
        protected TextBox txtCompany;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected DropDownList drpTrade;
        protected DropDownList drpPorperty;
        protected DropDownList drpSize;
        protected HtmlSelect selArea;
        protected HtmlSelect selArea1;
        protected HtmlSelect selArea2;
        protected TextBox txtInfo;
        protected TextBox txtPeople;
        protected TextBox txtPhone;
        protected TextBox txtEmail;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtURL;
        protected TextBox txtAddress;
        protected TextBox txtJL;
        protected Label labBr;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Button BtnSave;
        protected Button btnCancel;

        #region Variables
        /// <summary>
        /// Holds the "cid" query value. Page_Load sets it on every request, including postbacks,
        /// and the save handler, GetModel and GetComEmail all read it afterwards.
        /// </summary>
        private string   user_id = "";
        
        #endregion
        protected void Page_Load (object sender, EventArgs e)
        {
            // The admin check runs before any data is read.
            ValidatorPage.CheakAdmin();
            // The value must be an integer string, because int.Parse below and Convert.ToInt32 in
            // GetModel both parse it.
            user_id = Request.QueryString["cid"];
            zp_CompanyBiz biz = new zp_CompanyBiz ();
            zp_Company model = new zp_Company ();
            model.User_ID = int.Parse(user_id);
            // The lookup is by User_ID only. The rest of the page treats a returned Com_ID of 0 as
            // "no company saved yet for this user".
            model = biz.GetCompany(model);
            if (!IsPostBack)
            {
               // An existing row fills every field and preselects the saved choices. Otherwise
               // only the trade, property and size lists are bound, and the three area selects
               // stay unfilled.
               if(model.Com_ID!=0)
               {
                   
                  GetCompanyInfo(model);
                  txtEmail.Text = GetComEmail().User_Email;
               }
               else
               {
                  GetAllBasicTable(); 
                  txtEmail.Text = GetComEmail().User_Email;
                  
               }

               // The user's role selects the configuration whose ResumeBrowse value is the allowed
               // total. The per-user count record supplies the current value.
               zp_UserBiz biz1 = new zp_UserBiz();
               zp_User model1 = biz1.GetUserAllInfo(user_id);
               //根据该ID的角色得到配置项
               Mzp_CompanyConfig ConfigInfo = Bzp_CompanyConfig.Instance.Get(model1.User_Role.Value);
               //当前ID在简历数据表中简历总次数
               Mzp_RoleIsCount Countdown = Bzp_RoleIsCount.Instance.Get(int.Parse(user_id));

               //简历浏览次数 为空时为0
               txtJL.Text = Countdown.ResumeBrowse.HasValue ? Countdown.ResumeBrowse.Value.ToString() : "0";

                //总共简历浏览次数
                labBr.Text = ConfigInfo.ResumeBrowse.ToString();
             
            }
        }

        protected void BtnSave_Click(object sender, EventArgs e)
        {
            //简历浏览次数
            string ComJL = txtJL.Text;
            //总共简历浏览次数
            string ComTotalJL = labBr.Text;

            // The checks run in order and only the first failing one alerts. For example, with a
            // total of 50 in labBr, "60" fails the second check and "-1" fails the third. Only a
            // value from 0 to 50 that also passes the page validators reaches the save.
            if (ComJL.Trim() == "")
            {
                string strErr1 = "<script language='javascript'>alert('简历浏览次数不能为空!');</script>";
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "Message", strErr1);
            }
            else if (int.Parse(ComJL) > int.Parse(ComTotalJL))
            {
                string strErr1 = "<script language='javascript'>alert('简历浏览次数不能大于此会员应有的总次数!');</script>";
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "Message", strErr1);
            }
            else if (int.Parse(ComJL) < 0)
            {
                string strErr1 = "<script language='javascript'>alert('简历浏览次数不能小于0!');</script>";
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "Message", strErr1);
            }
            else if (this.Page.IsValid)
            {
                // This model is built from the posted controls, with User_ID set from user_id.
                zp_CompanyBiz biz = new zp_CompanyBiz ();
                zp_Company model = GetModel ();

                zp_UserBiz userBiz = new zp_UserBiz();
                zp_User userModel = new zp_User ();
                // The full user record is loaded so that only its email changes before
                // User_UpdateEmail writes it back.
                userModel = userBiz.GetUserAllInfo(user_id);
                userModel.User_Email = txtEmail.Text;
                // A fresh model is built only for its User_ID, so this repeats the Page_Load
                // existence test against current data before choosing update or insert.
                if(biz.GetCompany(GetModel()).Com_ID != 0)
                {
                   if(biz.Update_Company (model))
                   {
                       AlertTrue();
                       // The browse count is written only after the company save succeeds.
                       Bzp_RoleIsCount.Instance.Update(user_id,ComJL);//更新zp_RoleIsCount
                   }
                   else
                   {
                       AlertFalse();
                   }
                }
                else
                {
                    if (biz.Insert_Company (model))
                    {
                        AlertTrue();
                        Bzp_RoleIsCount.Instance.Update(user_id,ComJL);//更新zp_RoleIsCount
                     }
                    else
                    {
                        AlertFalse();
                    }
                }
                // The email update runs after either branch, whether or not the company save
                // succeeded.
                userBiz.User_UpdateEmail (userModel);
            }
        }

        /// <summary>
        /// Registers a client alert under the key "Message". The same key and type are also used by
        /// the validation alerts and by AlertTrue.
        /// </summary>
        private void AlertFalse()
        {
             string strErr = "<script language='javascript'>alert('保存失败!');</script>";
             this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "Message", strErr);
        }

        private void AlertTrue()
        {
            string strErr = "<script language='javascript'>alert('保存成功!');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "Message", strErr);
        }
        
        /// <summary>
        /// Reloads the full user record for user_id. Page_Load reads only its email from it.
        /// </summary>
        private zp_User GetComEmail()
        {
            zp_UserBiz biz = new zp_UserBiz ();
            return biz.GetUserAllInfo (user_id);
        }
        /// <summary>
        /// Binds the three dropdowns with the saved IDs as selected values. It then builds three
        /// cascading area selects from city tables and fills the text boxes.
        /// </summary>
        private void GetCompanyInfo(zp_Company com)
        {
            BasicTableBiz basicbiz = BasicTableBiz.Instance;
            zp_Biz.zp_BasicTableBiz zpBzai = zp_BasicTableBiz.Instance;
            //公司名
            txtCompany.Text = com.Com_Name;
            //行业 

            DropdownListBind.ListBind_withValue(basicbiz.GetTrade().Tables["zp_Trade"], drpTrade, "trade_Name", "trade_ID", com.Trade_ID);
            //比例
            DropdownListBind.ListBind_withValue(basicbiz.GetCompanyPorperty().Tables["zp_CompanyPorperty"], drpPorperty, "pro_Name", "pro_ID", com.Pro_ID);
            //绑定公司规模
            DropdownListBind.ListBind_withValue(basicbiz.GetCompanySize().Tables["zp_CompanySize"], drpSize, "size_Name", "size_ID", com.Size_ID);
            //地区
            // selArea绑定城市(大类)
            DataTable dtb1 = zp_Biz.BasicTableBiz.Instance.GetCityChild("-1").Tables[0];
            // The blank item sits at index 0, so the counter runs one ahead of the row index. The
            // first row becomes Items[1].
            selArea.Items.Add(new ListItem("", ""));
            int i1 = 0;
            foreach (DataRow mcity in dtb1.Rows)
            {
                i1++;
                selArea.Items.Add(new ListItem(mcity["city_Name"].ToString(), mcity["city_ID"].ToString()));
                if (mcity["city_ID"].ToString() == com.City_Code.ToString()) selArea.Items[i1].Selected = true;
            }
            dtb1.Dispose();
            // selArea1绑定城市(小类)
            DataTable dtb2 = zp_Biz.BasicTableBiz.Instance.GetCityCTE(com.City_Code.ToString()).Tables[0];
            selArea1.Items.Add(new ListItem("", ""));
            int i2 = 0;
            // The filter string keeps only rows whose ParentID equals the saved top-level city
            // code.
            foreach (DataRow mcity in dtb2.Select("ParentID=" + com.City_Code))
            {
                i2++;
                selArea1.Items.Add(new ListItem(mcity["city_Name"].ToString(), mcity["city_ID"].ToString()));
                if (mcity["city_ID"].ToString() == com.City_Code_Area.ToString()) selArea1.Items[i2].Selected = true;
            }
            int i3 = 0;
            // selArea绑定城市(小小类)
            selArea2.Items.Add(new ListItem("", ""));
            // This uses the same table but takes the children of the saved second-level code, so
            // the third select lists a deeper level of the same city.
            foreach (DataRow mcity in dtb2.Select("ParentID=" + com.City_Code_Area))
            {
                i3++;
                selArea2.Items.Add(new ListItem(mcity["city_Name"].ToString(), mcity["city_ID"].ToString()));
                if (mcity["city_ID"].ToString() == com.City_Code_Area1.ToString()) selArea2.Items[i3].Selected = true;
            }
            dtb2.Dispose();

            //公司简介
            txtInfo.Text = HttpUtility.HtmlDecode(com.Com_Info.Replace("<br />", "\n"));
            //联系人
            txtPeople.Text = com.Com_People;
            //联系电话
            txtPhone.Text = com.Com_Phone;
            //主页网址
            txtURL.Text = com.Com_URL;
            //联系地址
            txtAddress.Text = com.Com_Address;
        }

        /// <summary>
        /// Used when the user has no company row: the trade, property and size lists are bound with
        /// no preselected value.
        /// </summary>
        private void GetAllBasicTable()
        {
           
            BasicTableBiz basicbiz = BasicTableBiz.Instance;
           
            //绑定行业
  
            DropdownListBind.ListBind (basicbiz.GetTrade ().Tables["zp_Trade"], drpTrade, "trade_Name", "trade_ID");
            //绑定所属比例
            DropdownListBind.ListBind (basicbiz.GetCompanyPorperty ().Tables["zp_CompanyPorperty"], drpPorperty, "pro_Name", "pro_ID");
            //绑定公司规模
            DropdownListBind.ListBind (basicbiz.GetCompanySize ().Tables["zp_CompanySize"], drpSize, "size_Name", "size_ID");
      

        }

        /// <summary>
        /// Reads every field back from the controls. The dropdown values are converted with
        /// Convert.ToInt32, and the area select values go through ConvertHelper.
        /// </summary>
        private zp_Company GetModel()
        {
            zp_Company model = new zp_Company();
            model.User_ID = System.Convert.ToInt32(user_id);
            model.Com_Name = txtCompany.Text;
            model.Com_Address = txtAddress.Text;
            model.Com_Phone = txtPhone.Text;
            model.Com_People = txtPeople.Text;
            // The text is HTML-encoded and newlines become "<br />". For example, "a<b" followed
            // by a newline and "c" is stored as "a&lt;b<br />c". GetCompanyInfo reverses this when
            // it loads the text.
            model.Com_Info = HttpUtility.HtmlEncode(txtInfo.Text).Replace("\n", "<br />");
            model.Pro_ID = System.Convert.ToInt32(drpPorperty.SelectedItem.Value);
            model.Size_ID = System.Convert.ToInt32(drpSize.SelectedItem.Value);
            model.Com_URL = txtURL.Text;
            model.Trade_ID = System.Convert.ToInt32(drpTrade.SelectedItem.Value);
            model.City_Code = global::Job.Common.ConvertHelper.ToInt32(selArea.Value);
            model.City_Code_Area = global::Job.Common.ConvertHelper.ToInt32(selArea1.Value);

            model.City_Code_Area1 = global::Job.Common.ConvertHelper.ToInt32(selArea2.Value);
            return model;
        }
}
}
