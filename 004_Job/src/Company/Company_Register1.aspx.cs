using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using zp_Biz;

namespace Job.Company
{
    public class Company_Register1 : System.Web.UI.Page
    {
       
 
        public string newPersonal = "";

        protected void Page_Load(object sender, EventArgs e)
        {
                if (!IsPostBack)
            {
                //获取最新上传的简历数据
                zp_ResumeBiz resbiz = new zp_ResumeBiz();

                DataSet ds = resbiz.GetAllResume(12); //显示最新的12条数据

                string resid;
                string username;
                string JobSortName;
                string workYearName;

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    resid = dr["res_ID"].ToString();
                    username = dr["ub_name"].ToString();
                    JobSortName = dr["Jw_JobSort"].ToString();
                    workYearName =dr["wt_Name"].ToString();

                    //新会员
                    newPersonal = newPersonal + " <li class=\"lst1 li0 \" ><a title=\"" + username + "\" href=\"/ResumeDetail_" + resid + ".html\"><span class=\"red\"><b>" + username + "</b></span>期望<span class=\"red\">" +  JobSortName + "</span>职位 <span class=\"red\">" + workYearName + "</span>年工作经验</a></li>";                  

                }
            }
           
        }
    }
}
