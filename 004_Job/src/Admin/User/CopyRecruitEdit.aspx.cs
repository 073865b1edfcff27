/*
 * Admin edit form for one released job that belongs to the user named by the rid query parameter.
 * Every request first loads that user's company into the company field. Only the first GET fills
 * the controls, from the record that Flag finds using rid and rel_ID. Choosing a job category
 * refills the subcategory list. On save, PackModelReleaseJob starts again from the stored record
 * and overwrites it with the control values, and BtnSave_Click passes it to Update_ReleaseJob and
 * shows a success or failure alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;
using zp_Biz;
using zp_Model;

namespace Job.Admin.User
{
    public partial class RecruitEdit : System.Web.UI.Page
    {
        /// <summary>
        /// Company() sets this on every request. GetOneReleaseJob reads its name and phone, and
        /// PackModelReleaseJob reads its Com_ID, so it must be loaded before either of them runs.
        /// </summary>
        zp_Model.zp_Company company;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The admin check runs before any data is loaded.
            ValidatorPage.CheakAdmin();

            Company();
            // Controls are filled only on the first request. On postback the posted values must
            // survive for PackModelReleaseJob, and refilling here would overwrite the admin's
            // edits.
            if (!IsPostBack)
            {
                GetOneReleaseJob();
            }
        }

        /// <summary>
        /// 获取当前企业信息

        /// </summary>
        public void Company()
        {
            zp_CompanyBiz com = new zp_CompanyBiz();

            company = new zp_Company();
            // Convert.ToInt32 turns a missing rid (null) into 0, and GetCompany then looks the
            // company up by this User_ID.
            company.User_ID = Convert.ToInt32(Request.QueryString["rid"]);
            company = com.GetCompany(company);
        }



        /// <summary>
        /// 获取一条职位

        /// </summary>
        private void GetOneReleaseJob()
        {
            BasicTableBiz biz = BasicTableBiz.Instance;

            zp_ResumeBiz userBiz = new zp_ResumeBiz();

            zp_ReleaseJob model = new zp_ReleaseJob();
            model = Flag();

            txtName.Text = model.Rel_Name;
            txtComName.Text = company.Com_Name;
            labPhone.Text = company.Com_Phone;
            // The record stores only the subcategory. GetJobID maps it back to its parent
            // category, so the first list can be preselected and the second filled with that
            // parent's subcategories.
            string jobid = userBiz.GetJobID(model.Sort_ID.ToString());

            DropdownListBind.ListBind_withValue(biz.GetJob().Tables["zp_Job"], drpJob, "job_Name", "job_ID", Convert.ToInt32(jobid));

            DropdownListBind.ListBind_withValue(biz.GetJobSort(jobid).Tables["zp_JobSort"], drpJobSort, "sort_Name", "sort_ID", model.Sort_ID);

            radWorkNature.DataSource = biz.GetJobNature().Tables["zp_JobNature"];
            radWorkNature.DataBind();

            radWorkNature.SelectedValue = model.Jn_ID.ToString();

            txtEndTime.Value = model.Rel_EndTime;
            txtNumber.Text = model.Rel_Number;
            // This reverses the save encoding, where text is HTML-encoded and newlines become <br
            // />. For example, "a&lt;b<br />c" becomes "a&lt;b\nc" and then "a<b\nc".
            txtDes.Text = HttpUtility.HtmlDecode(model.Rel_Description.Replace("<br />", "\n"));

            DropdownListBind.ListBind_withValue(biz.GetJobMoney().Tables["zp_JobMoney"], drpMoney, "money_Name", "money_ID", model.Money_ID);

            txtDeal.Text = model.Rel_Deal;

            DropdownListBind.ListBind_withValue(biz.GetJobExperience().Tables["zp_JobExperience"], drpExp, "exp_Name", "exp_ID", model.Exp_ID);

            DropdownListBind.ListBind_withValue(biz.GetQualification().Tables["zp_Qualification"], drpQua, "qua_Name", "qua_ID", model.Qua_ID);

            DropdownListBind.ListBind_withValue(biz.GetLanguage().Tables["zp_Language"], drpLan, "lan_Name", "lan_ID", model.Lan_ID);

            DropdownListBind.ListBind_withValue(biz.GetLanguageQualification().Tables["zp_LanguageQualification"], drpLq, "lq_Name", "lq_ID", model.Lq_ID);

            txtRest.Text = HttpUtility.HtmlDecode(model.Rel_Rest.Replace("<br />", "\n"));

            // Age is stored as "min~max". "20~30" gives 20 and 30, and "25" gives 25 and 0. An
            // empty string splits into one empty element, so the model.Age check yields 0 and 0.
            string[] ages = model.Age.Split('~');
            txtAge.Value = ages.Length > 0 && model.Age != "" ? ages[0] : "0";
            txtAge1.Value = ages.Length > 1 ? ages[1] : "0";

            zp_UserBiz ubiz = new zp_UserBiz();

            // The email shown comes from the user ID stored in SoftClass under "UserID", not from
            // the rid user.
            zp_User user = ubiz.GetUserAllInfo(Common.SoftClass.Instance.GetByKey("UserID"));
            labEmail.Text = user.User_Email;


        }

        /// <summary>
        /// 如果rel_id不为NULL，则出现添加的职位，进行修改

        /// </summary>
        private zp_ReleaseJob Flag()
        {
            // Returns the stored job only when rel_ID is present and the lookup by rid and rel_ID
            // finds a row with a nonzero Rel_ID. Every other case returns null.
            if (Request.QueryString["rel_ID"] != null)
            {
                zp_ReleaseJobBiz userBiz = new zp_ReleaseJobBiz();
                zp_ReleaseJob model = new zp_ReleaseJob();
                model.User_ID = Convert.ToInt32(Request.QueryString["rid"]);
                model.Rel_ID = Convert.ToInt32(Request.QueryString["rel_ID"]);

                zp_ReleaseJob md = new zp_ReleaseJob();
                md = userBiz.GetOneReleaseJob(model);

                if (md.Rel_ID != 0)
                {
                    return md;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }



        /// <summary>
        /// Rebinds the subcategories for the newly chosen category, with nothing preselected.
        /// </summary>
        protected void drpJob_SelectedIndexChanged(object sender, EventArgs e)
        {
            BasicTableBiz biz = BasicTableBiz.Instance;
            string y = drpJob.SelectedValue;
            DropdownListBind.ListBind(biz.GetJobSort(y).Tables["zp_JobSort"], drpJobSort, "sort_Name", "sort_ID");
        }


        public zp_ReleaseJob PackModelReleaseJob()
        {
            zp_ReleaseJob release = new zp_ReleaseJob();
            // Starting from the stored record keeps any field the form does not edit at its stored
            // value.
            release = Flag();
            release.Rel_Name = txtName.Text;
            release.Rel_ID = Convert.ToInt32(Request.QueryString["rel_ID"]);
            release.User_ID = Convert.ToInt32(Request.QueryString["rid"]);
            release.Com_ID = company.Com_ID;
            release.Job_ID = Convert.ToInt32(drpJob.SelectedItem.Value);
            release.Sort_ID = Convert.ToInt32(drpJobSort.SelectedItem.Value);
            release.Jn_ID = Convert.ToInt32(radWorkNature.SelectedValue);
            release.Rel_EndTime = txtEndTime.Value;
            release.Rel_Number = txtNumber.Text;
            // Encoding before the <br /> replacement keeps the inserted tags literal while markup
            // typed by the user is escaped. GetOneReleaseJob undoes both steps.
            release.Rel_Description = System.Web.HttpUtility.HtmlEncode(txtDes.Text).Replace("\n", "<br />");
            release.Money_ID = Convert.ToInt32(drpMoney.SelectedItem.Value);
            release.Rel_Deal = txtDeal.Text;
            release.Exp_ID = Convert.ToInt32(drpExp.SelectedItem.Value);
            release.Qua_ID = Convert.ToInt32(drpQua.SelectedItem.Value);
            release.Lan_ID = Convert.ToInt32(drpLan.SelectedItem.Value);
            release.Lq_ID = Convert.ToInt32(drpLq.SelectedItem.Value);
            release.Rel_Rest = System.Web.HttpUtility.HtmlEncode(txtRest.Text).Replace("\n", "<br />");

            // Rebuilt in the min~max form that GetOneReleaseJob splits, so 20 and 30 give "20~30".
            release.Age = txtAge.Value + "~" + txtAge1.Value;

            return release;

        }



        protected void BtnSave_Click(object sender, EventArgs e)
        {

            zp_ReleaseJobBiz userBiz = new zp_ReleaseJobBiz();
            zp_ReleaseJob model = PackModelReleaseJob();
            // Both outcomes register a startup script under the same "Message" key, so at most one
            // alert is emitted per response.
            bool result = userBiz.Update_ReleaseJob(model);
            zp_CompanyBiz comBiz = new zp_CompanyBiz();


            string str;
            if (result)
            {
                str = "<script language='javascript'>alert('修改成功!');</script>";
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "Message", str);
            }
            else
            {
                str = "<script language='javascript'>alert('修改失败!');</script>";
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "Message", str);
            }

        }









    }
}
