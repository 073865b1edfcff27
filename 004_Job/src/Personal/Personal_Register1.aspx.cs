using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using zp_Biz;
using Job.Common;

namespace Job.Personal
{
    /// <summary>
    /// Registration page showing the five newest hiring companies as list items in newCompany.
    /// </summary>
    public class Personal_Register1 : System.Web.UI.Page
    {
        public string newCompany = "";

        //****************加载方法************************    
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bindCompany();
            }
        }
        //****************绑定公司*************************
        private void bindCompany()
        {
            //绑定最新加入公司
            zp_ReleaseJobBiz rbiz = new zp_ReleaseJobBiz();
            DataSet dsNewCompany = rbiz.GetNewJobTopCom("5");
            string comid, comname;
            foreach (DataRow dr in dsNewCompany.Tables[0].Rows)
            {
                comid = dr["com_ID"].ToString();
                comname = dr["com_Name"].ToString();
                // Name and ID are HTML-encoded; names are cut to 15 characters for display, with
                // the full name in the title.
                newCompany = newCompany + " <li class=\"lst1 li0 \" ><a title=\"" + HttpUtility.HtmlEncode(comname) + "\" href=\"/Job/Job_CompanyDetail_" + HttpUtility.HtmlEncode(comid) + ".html\">" + HttpUtility.HtmlEncode(SoftClass.Instance.SubString(comname, 15)) + "</a></li>";
            }
        }
    }
}
