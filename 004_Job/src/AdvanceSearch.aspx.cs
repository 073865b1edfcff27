/*
 * Backs a page with two advanced search forms. On first load it fills the trade, education,
 * experience, salary and job-nature lists from BasicTableBiz. Each image button reads its form and
 * redirects to a results page, passing the choices in the query string. ImageButton2 starts a
 * resume search and ImageButton1 starts a job search; neither button queries data itself.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;


namespace Job
{
    public partial class AdvanceSearch : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The lists are bound only on the first request, so postbacks from the buttons keep
            // the user's selections.
            if (!IsPostBack)
            {
                GetAllBasicTable();
            }

        }

        /// <summary>
        /// 获取基础数据
        /// </summary>
        private void GetAllBasicTable()
        {
            //行业类型
            zp_Biz.BasicTableBiz bll = zp_Biz.BasicTableBiz.Instance;
            // drpTrade serves the resume search and drpTrade0 serves the job search, so the trade
            // table is fetched once for each list.
            DropdownListBind.ListBind(bll.GetTrade().Tables["zp_Trade"], drpTrade, "trade_Name", "trade_ID");
            //查找职位（行业类型）
            DropdownListBind.ListBind(bll.GetTrade().Tables["zp_Trade"], drpTrade0, "trade_Name", "trade_ID");
            //学历
            DropdownListBind.ListBind(bll.GetQualification().Tables["zp_Qualification"], drpQua, "qua_Name", "qua_ID");
            //工作经验
            DropdownListBind.ListBind(bll.GetJobExperience().Tables["zp_JobExperience"], drpExp, "exp_Name", "exp_ID");
            //薪资
            DropdownListBind.ListBind(bll.GetJobMoney().Tables["zp_JobMoney"], drpMoney, "money_Name", "money_ID");
            //工作性质
            radJN.DataSource = bll.GetJobNature().Tables["zp_JobNature"];
            radJN.DataBind();
            // Preselects the radio item whose value is "7"; the job search sends this value unless
            // the user picks another.
            radJN.SelectedValue = "7";
        }

        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            // A hidden sort value of "0" is sent as "1".
            string jobsort = hidpersort.Value == "0" ? "1" : hidpersort.Value;
            string jobname = hidper.Value;
            string trade = drpTrade.SelectedValue;
            // The placeholder text is treated as an empty keyword.
            string strKeyWord = txtSearch.Text == "请输入关键词" ? "" : txtSearch.Text.ToString();
            // The keyword is URL-encoded twice, so a space becomes "+" and then "%2b" in the final
            // URL.
            Response.Redirect ("/Resume/Resume_AdvanceSearch.aspx?sid=" + jobsort 
                + "&joid=" + jobname 
                + "&tid=" + trade 
                + "&n=" + HttpUtility.UrlEncode(HttpUtility.UrlEncode(strKeyWord)));
        }
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // Applies the same "0" to "1" mapping as the resume search, but reads this form's own
            // hidden field.
            string jobsort = hidJobSort0.Value == "0" ? "1" : hidJobSort0.Value;
            string jobname = hidindustry.Value;
            string trade = drpTrade0.SelectedValue;
            string jobkeyword = txtSearchR.Text == "请输入关键词" ? "" : txtSearchR.Text.ToString();
            string qualify = drpQua.SelectedValue;
            string experience = drpExp.SelectedValue;
            string money = drpMoney.SelectedValue;
            string date = drpDate.SelectedValue;
            string nature = radJN.SelectedValue;
            // Unlike the resume search, this keyword is encoded only once; every other value is
            // appended exactly as selected.
            Response.Redirect("/Job/Job_AdvanceSearch.aspx?sid=" + jobsort + "&joid=" 
                + jobname + "&tid=" + trade + "&n=" + HttpUtility.UrlEncode(jobkeyword) + "&qid=" + qualify 
                + "&eid=" + experience + "&m=" + money + "&d=" + date + "&jid="
                + nature);
        }
    }
}
