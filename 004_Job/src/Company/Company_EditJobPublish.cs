/*
 * Fills the edit form for one published job of the logged-in company. Page_Load checks the login
 * cookie and loads the company name, phone and account email into public strings. It then calls
 * Flag to load the job named by the rel_ID query for the current user, and redirects to the error
 * page when none is found. The job's fields are copied into the inputs, and the area and lookup
 * selects are filled from BasicTableBiz, each marking the entry whose ID equals the job's stored
 * ID. Every selection reads the loaded model, so Flag must run before these steps.
 */
using System;
using System.Linq;
using System.Web;
using zp_Biz;
using zp_Model;
using Job.Common;
using System.Data;

namespace Job.Company
{
    public class Company_EditJobPublish : System.Web.UI.Page
    {
        protected UserControl.Top Head;
        protected System.Web.UI.HtmlControls.HtmlInputText txtJobName;
        protected System.Web.UI.HtmlControls.HtmlSelect selJob;
        protected System.Web.UI.HtmlControls.HtmlSelect selJobSort;
        protected System.Web.UI.HtmlControls.HtmlSelect selWn;
        protected System.Web.UI.HtmlControls.HtmlSelect selArea;
        protected System.Web.UI.HtmlControls.HtmlSelect selArea1;
        protected System.Web.UI.HtmlControls.HtmlSelect selArea2;
        protected System.Web.UI.HtmlControls.HtmlInputText txtEndTime;
        protected System.Web.UI.HtmlControls.HtmlInputText txtPeopleNum;
        protected System.Web.UI.HtmlControls.HtmlInputText txtAge;
        protected System.Web.UI.HtmlControls.HtmlInputText txtAge1;
        protected System.Web.UI.HtmlControls.HtmlTextArea txtareContent;
        protected System.Web.UI.HtmlControls.HtmlSelect selSex;
        protected System.Web.UI.HtmlControls.HtmlSelect selMoney;
        protected System.Web.UI.HtmlControls.HtmlTextArea txtfl;
        protected System.Web.UI.HtmlControls.HtmlSelect selExp;
        protected System.Web.UI.HtmlControls.HtmlSelect selQua;
        protected System.Web.UI.HtmlControls.HtmlSelect selLan;
        protected System.Web.UI.HtmlControls.HtmlSelect selLq;
        protected System.Web.UI.HtmlControls.HtmlTextArea txtareRest;
        protected UserControl.Bottom btom;
        /// <summary>
        /// These strings are filled in Page_Load and stay empty when the login check redirects.
        /// </summary>
        public string txtLinkPhone = "";
        public string txtEmail = "";
        public string txtCompanyName = "";
        public string userID = "";
        public string rel_ID = "";
        /// <summary>
        /// These hold the job's Job_ID and Sort_ID as text, set once the job has loaded.
        /// </summary>
        public string jobid = "", jobsortid = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // A true result from ValidateCompanyCook redirects to login; passing true to
            // Response.Redirect ends the request, so nothing after it runs.
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                Response.Redirect("Company_Login.aspx", true);
            }
            else
            { 
                userID = SoftClass.Instance.GetByKey("UserID");
                zp_CompanyBiz cb = new zp_CompanyBiz();  
                // The company is fetched through a model that carries only User_ID, converted by
                // ConvertHelper.ToInt32 from the stored user ID.
                zp_Model.zp_Company comM = cb.GetCompany(new zp_Model.zp_Company() { User_ID = ConvertHelper.ToInt32(userID) });
                txtCompanyName = comM.Com_Name;
                zp_UserBiz ub = new zp_UserBiz();
                zp_Model.zp_User userM = ub.GetUserAllInfo(SoftClass.Instance.GetByKey("UserID"));
                txtEmail = userM.User_Email;
                txtLinkPhone = comM.Com_Phone;

                zp_ReleaseJob model = Flag();
                // Redirect with true ends the request here, so the field copies below never see a
                // null model.
                if (model == null) Response.Redirect("/Error.aspx?id=6", true);
                txtEndTime.Value = model.Rel_EndTime;
                txtJobName.Value = model.Rel_Name;
                txtPeopleNum.Value = model.Rel_Number.ToString();
                // Stored text keeps line breaks as <br />; turning them back into newlines lets
                // the textareas show them, so "a<br />b" becomes "a" and "b" on two lines.
                txtareContent.Value = model.Rel_Description.Replace("<br />", "\n");
                txtfl.Value = model.Rel_Deal.Replace("<br />", "\n");
                txtareRest.Value = model.Rel_Rest.Replace("<br />", "\n");

                // Age is stored as "min~max". "20~35" fills 20 and 35, and "25" fills 25 and 0. An
                // empty string splits into one empty piece, so both inputs get 0.
                string[] date = model.Age.Split('~');

                txtAge.Value = date.Length > 0 && model.Age != "" ? date[0] : "0";
                txtAge1.Value = date.Length > 1 ? date[1] :"0";
                selSex.Value = model.Sex.ToString();
                jobid = model.Job_ID.ToString();
                jobsortid = model.Sort_ID.ToString();

                #region 绑定所有列表
                // Top-level areas are those under parent "-1". A blank item sits at index 0, so s
                // is raised before each add and equals the new item's index. The first city lands
                // at index 1 and is selected there when its city_ID matches ct_Code.
                DataTable dt = BasicTableBiz.Instance.GetCityChild("-1").Tables[0];
                selArea.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));
                int s = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    s += 1;
                    selArea.Items.Add(new System.Web.UI.WebControls.ListItem(dr["city_Name"].ToString(), dr["city_ID"].ToString()));
                    if (dr["city_ID"].ToString() == model.ct_Code.ToString())
                        selArea.Items[s].Selected = true;
                }
                dt.Dispose();
                // GetCityCTE, called with the stored top-level code, returns one table from which
                // both lower levels are picked by ParentID. Children of ct_Code fill selArea1, and
                // children of ct_Code_Are fill selArea2.
                dt = BasicTableBiz.Instance.GetCityCTE(model.ct_Code.ToString()).Tables[0];
                selArea1.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));
                int r = 0;
                foreach (DataRow dr in dt.Select("ParentID=" + model.ct_Code))
                {
                    r += 1;
                    selArea1.Items.Add(new System.Web.UI.WebControls.ListItem(dr["city_Name"].ToString(), dr["city_ID"].ToString()));
                    if (dr["city_ID"].ToString() == model.ct_Code_Are.ToString())
                        selArea1.Items[r].Selected = true;
                }
                // j follows the same rule as r above: it is raised before each add, so it matches
                // the item's index after the blank entry.
                int j = 0;
                selArea2.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));
                foreach (DataRow dr in dt.Select("ParentID=" + model.ct_Code_Are))
                {
                    j += 1;
                    selArea2.Items.Add(new System.Web.UI.WebControls.ListItem(dr["city_Name"].ToString(), dr["city_ID"].ToString()));
                    if (dr["city_ID"].ToString() == model.ct_Code_Are1.ToString())
                        selArea2.Items[j].Selected = true;
                }
                dt.Dispose();
                #endregion

                // The lookup selects have no blank item, so r is checked before it is raised and
                // equals the index of the item just added, starting at 0. The same pattern repeats
                // for each lookup table below; each table is fetched by name and disposed after
                // use.
                dt = BasicTableBiz.Instance.GetJobNature().Tables["zp_JobNature"];
                r = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    selWn.Items.Add(new System.Web.UI.WebControls.ListItem(dr["jn_Name"].ToString(), dr["jn_ID"].ToString()));
                    if (dr["jn_ID"].ToString() == model.Jn_ID.ToString())
                        selWn.Items[r].Selected = true;
                    r += 1;
                }
                dt.Dispose();
                dt = BasicTableBiz.Instance.GetJobExperience().Tables["zp_JobExperience"];
                r = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    selExp.Items.Add(new System.Web.UI.WebControls.ListItem(dr["exp_Name"].ToString(), dr["exp_ID"].ToString()));
                    if (dr["exp_ID"].ToString() == model.Exp_ID.ToString())
                        selExp.Items[r].Selected = true;
                    r += 1;
                }
                dt.Dispose();
                dt = BasicTableBiz.Instance.GetQualification().Tables["zp_Qualification"];
                r = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    selQua.Items.Add(new System.Web.UI.WebControls.ListItem(dr["qua_Name"].ToString(), dr["qua_ID"].ToString()));
                    if (dr["qua_ID"].ToString() == model.Qua_ID.ToString())
                        selQua.Items[r].Selected = true;
                    r += 1;
                }
                dt.Dispose();
                dt = BasicTableBiz.Instance.GetLanguage().Tables["zp_Language"];
                r = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    selLan.Items.Add(new System.Web.UI.WebControls.ListItem(dr["lan_Name"].ToString(), dr["lan_ID"].ToString()));
                    if (dr["lan_ID"].ToString() == model.Lan_ID.ToString())
                        selLan.Items[r].Selected = true;
                    r += 1;
                }
                dt.Dispose();
                dt = BasicTableBiz.Instance.GetLanguageQualification().Tables["zp_LanguageQualification"];
                r = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    selLq.Items.Add(new System.Web.UI.WebControls.ListItem(dr["lq_Name"].ToString(), dr["lq_ID"].ToString()));
                    if (dr["lq_ID"].ToString() == model.Lq_ID.ToString())
                        selLq.Items[r].Selected = true;
                    r += 1;
                }
                dt.Dispose();
                dt = BasicTableBiz.Instance.GetJobMoney().Tables["zp_JobMoney"];
                r = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    selMoney.Items.Add(new System.Web.UI.WebControls.ListItem(dr["money_Name"].ToString(), dr["money_ID"].ToString()));
                    if (dr["money_ID"].ToString() == model.Money_ID.ToString())
                        selMoney.Items[r].Selected = true;
                    r += 1;
                }
                dt.Dispose();
            }
        }
        /// <summary>
        /// 返回对象
        /// </summary>
        /// <returns>职位对象，不存在时为 null</returns>
        private zp_ReleaseJob Flag()
        {
            // Without a rel_ID query value there is nothing to load, and null is returned.
            if (Request.QueryString["rel_ID"] != null)
            {
                zp_ReleaseJobBiz rjb = new zp_ReleaseJobBiz();
                zp_ReleaseJob r = new zp_ReleaseJob();
                // The lookup model carries both the logged-in user's ID and the requested rel_ID.
                // Convert.ToInt32 throws FormatException on a non-numeric rel_ID.
                r.User_ID = Convert.ToInt32(SoftClass.Instance.GetByKey("UserID"));
                r.Rel_ID = Convert.ToInt32(Request.QueryString["rel_ID"]);
                // As a side effect of loading, the raw query value is kept in the public rel_ID
                // field.
                rel_ID = Request.QueryString["rel_ID"];
                zp_ReleaseJob m = new zp_ReleaseJob();
                m = rjb.GetOneReleaseJob(r);
                // A Rel_ID of 0 on the returned model marks no match; this becomes null, which
                // triggers the caller's error redirect.
                if (m.Rel_ID != 0)
                {
                    return m;
                }
                else
                {
                    return null;
                }
            }
            else return null;
        }
    }
}
