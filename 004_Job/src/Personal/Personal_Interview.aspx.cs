/*
 * Shows the logged-in person's interview notices. Page_Load sends users to Personal_Login.aspx
 * when ValidatePersonalCook returns true. MianShi builds one table row per interview from
 * Bzp_Interview.GetPersonalList, sets labNumber to the row count and returns the HTML.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Job.Common;
using zp_Biz;
using zp_Model;

namespace Job.Personal
{
    public partial class Personal_Interview : System.Web.UI.Page
    {
        /// <summary>
        /// Rows are appended to this field, and MianShi returns it.
        /// </summary>
        public string strhtml = string.Empty;

        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidatePersonalCook("UserID"))
            {
                Response.Redirect("Personal_Login.aspx");
            }
        }

        public string MianShi()
        {
            Bzp_Interview bll = new Bzp_Interview();
            Mzp_Interview model = new Mzp_Interview();
            // The person id comes from the UserID key and must parse as an int, otherwise
            // int.Parse throws.
            model.Person_ID = int.Parse(SoftClass.Instance.GetByKey("UserID"));
            DataTable lst = bll.GetPersonalList(model).Tables[0];
            
            labNumber.Text = lst.Rows.Count.ToString();
            foreach (DataRow item in lst.Rows)
            {
                // Each row links to the company page. The company id is URL-encoded and the
                // company name HTML-encoded before being placed in the markup.
                strhtml += "<tr><td><a href='/Job/Job_CompanyDetail.aspx?com_ID=" + HttpUtility.UrlEncode(Convert.ToString(item["com_ID"])) + "'>" + HttpUtility.HtmlEncode(Convert.ToString(item["com_Name"])) + "<a></td>";
                // The end date is shown in year-month-day form.
                strhtml += "<td>" + Convert.ToDateTime(item["EndDate"]).ToString("yyyy-MM-dd") + "</td>";
                strhtml += "<td class='inserclass'>+展开</td>";
               
                // The delete link asks for confirmation in the browser, then goes to
                // Personal_DeleteInterview.aspx with the interview ID.
                strhtml += "<td><a onclick=\"JavaScript:return confirm('确定删除吗？')\" href=\"Personal_DeleteInterview.aspx?ID=" + item["ID"] + "\" >删除</a></td></tr>";
            }
            return strhtml;
        }
    }
}
