/*
 * Resume search page for company users. On first load it sends anyone who fails the company check
 * to the login page. It then fills three dropdowns: applied job from the company's released jobs,
 * work years, and degree. Letter formats a cell linking to a letter page, or shows "无" when there
 * is no id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using zp_Model;
using zp_Biz;
using System.Web.Configuration;
using System.Net.Mail;
using System.Net.Mime;
using Job.Common;

namespace Job.Company
{
    /// <summary>
    /// 获取企业用户简历
    /// <remarks>
    /// 详细可参考开发文档
    /// </remarks>
    /// </summary>
    public partial class Company_GetResume : System.Web.UI.Page
    {
        /// <summary>
        /// These control fields are declared here by hand, so the markup's control ids must match
        /// these names.
        /// </summary>
        protected UserControl.Top Head;
        protected HtmlSelect jobID;
        protected HtmlInputText txtUserName;
        protected HtmlSelect selDegreeLower;
        protected HtmlSelect selWorkYearLower;
        protected UserControl.Bottom btom;

        #region PageLoad
        protected void Page_Load(object sender, EventArgs e)
        {
            //Session超时判断
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                // Response.Redirect with a single argument ends the request, so the dropdown
                // filling below never runs for a rejected visitor.
                Response.Redirect("Company_Login.aspx");
            }
            if (!IsPostBack)
            {
                
                //应聘职位下拉列表
                string userid = SoftClass.Instance.GetByKey("UserID").ToString();
                zp_ReleaseJobBiz myHot = new zp_ReleaseJobBiz();
                DataTable dt = myHot.GetTop4RelNameByComID(userid).Tables[0];
                // The placeholder uses value -1 and is selected, so an untouched form submits -1
                // for the job.
                jobID.Items.Add(new ListItem("--应聘职位--", "-1"));
                foreach (DataRow r in dt.Rows)
                {
                    jobID.Items.Add(new ListItem(r["rel_Name"].ToString(), r["rel_ID"].ToString()));
                }
                jobID.Items[0].Selected = true;
                dt.Dispose();

                //工作年限
                BasicTableBiz myWorkTime = BasicTableBiz.Instance;
                DataSet ds = myWorkTime.GetWorkTime();
                dt = ds.Tables["zp_WorkTime"];
                foreach (DataRow r in dt.Rows)
                {
                    selWorkYearLower.Items.Add(new ListItem(r["wt_Name"].ToString(), r["wt_ID"].ToString()));
                }
                // Selecting Items[0] requires at least one row in the table; an empty table throws
                // here.
                selWorkYearLower.Items[0].Selected = true;
                dt.Dispose();
                //学历
                ds = myWorkTime.GetQualification();
                dt = ds.Tables["zp_Qualification"];
                foreach (DataRow r in dt.Rows)
                {
                    selDegreeLower.Items.Add(new ListItem(r["qua_Name"].ToString(), r["qua_ID"].ToString()));
                }
                selDegreeLower.Items[0].Selected = true;

                
            }
        }
        #endregion

        #region Page Method
        /// <summary>
        /// The result is "无" when id converts to 0; otherwise it is a new-window link to
        /// Company_Letter.aspx with jl_ID set to id and xb as the link text.
        /// </summary>
        public string Letter(string xb, string id)
        {
            if (ConvertHelper.ToInt32(id) == 0) return "无";
            return "<a target=\"_blank\" href=\"/Company/Company_Letter.aspx?jl_ID=" + id + "\">" + xb + "</a>";
        }
        #endregion
    }
}
