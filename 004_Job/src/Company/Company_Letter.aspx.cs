/*
 * Shows one job letter to a company: the jl_ID query value is normalised, the visitor is
 * redirected when either validator returns true, and otherwise the letter loads into literals on
 * first display.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;
using System.Data.SqlClient;
using zp_Biz;

using zp_Model;

namespace Job.Company
{
    public class Company_Letter : Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Literal LitDate;
        protected System.Web.UI.WebControls.Literal LitTitle;
        protected System.Web.UI.WebControls.Literal LitContent;
        string jl_ID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // GetJLID must run first so the ownership check below sees the parsed ID.
            GetJLID();
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                Response.Redirect("Company_Login.aspx");
            }
            else if (ValidatorPage.ValidateComLetterID(SoftClass.Instance.GetByKey("UserID"), jl_ID))
            {
                Response.Redirect("/Error.aspx?id=3");
            }
            else
            {
                if (!IsPostBack)
                {
                    GetLetter();
                }
            }
        }

        private void GetLetter()
        {
            zp_JobLetterBiz orBiz = new zp_JobLetterBiz();
            zp_JobLetter jm = new zp_JobLetter();
            jm = orBiz.GetJobLetterByJLID(jl_ID);
            // Only the title is HTML-encoded; the content is written as stored markup.
            LitTitle.Text = HttpUtility.HtmlEncode(jm.Jl_Title);
            LitContent.Text = jm.Jl_Content;
        }

        private void GetJLID()
        {
            try
            {
                if (Request.QueryString["jl_ID"] != null)
                {
                    jl_ID = Request.QueryString["jl_ID"].ToString();
                    // Round-tripping through Convert.ToInt32 turns 007 into 7, while text that
                    // fails to parse, such as abc, falls to the catch and becomes 0, as does an
                    // absent key.
                    jl_ID = Convert.ToInt32(jl_ID).ToString();
                }
                else
                {
                    jl_ID = "0";
                }
            }
            catch (Exception)
            {
                jl_ID = "0";
            }
        }


    }
}
