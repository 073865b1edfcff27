/*
 * Resume sidebar control. GetID must be called with a resume id to fill the literal. It then
 * builds a <ul> containing the resume name link and seven section links to the edit pages: basic
 * info, job wish, goal, education, experience, languages and skills. Each section shows smile1.jpg
 * when that part looks empty and smile.jpg when it has data. Each section method runs its own
 * query, and four of them reload ResumeInfo separately. Page_Load does nothing, so the literal
 * keeps its markup content until GetID runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;
using zp_Biz;
using zp_Model;
using System.Data;

namespace Job.Personal
{
    public partial class Personal_Left : System.Web.UI.UserControl
    {
       /// <summary>
       /// Set only by GetID. Every query and every link in this control uses it, so it stays empty
       /// until GetID is called.
       /// </summary>
       private string resumeID = "";

       /// <summary>
       /// Filled inside GetUserBasicInfo as a side effect of building the list.
       /// </summary>
       private int userid;
       private zp_UserBiz userbiz = null;

       //显示自己简历信息

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        //返回该简历id用户拥有的简历

        public void GetID(string resid)
        {
            // The id must be stored before GetImage runs, because every section method reads it.
            resumeID = resid;
            // Each call replaces the literal's text rather than adding to it.
            litLeftImage.Text = GetImage();
        }

        //返回显示的图片和相应连接
        private string GetImage()
        {

            string strImage = "";
            // The order of these calls fixes the order of the menu items.
            strImage = strImage + GetUserBasicInfo();
            strImage = strImage + GetJobWill();
            strImage = strImage + GetGoal();
            strImage = strImage + GetEducation();
            strImage = strImage + GetJobExpreience();
            strImage = strImage + GetResLanguage();
            strImage = strImage + GetJobSkill();

            // The pieces are wrapped in one <ul>, since each piece is a single <li>.
            strImage = "<ul>" + strImage + "</ul>";
            return strImage;
        }

        //求简历名称
        private string GetResumeName()
        {
           zp_ResumeBiz resume = new zp_ResumeBiz();
           DataSet ds = new DataSet();
           ds = resume.GetResumeInfo(resumeID);
           // Takes the first row of ResumeInfo, so the resume id must match at least one row or
           // Rows[0] throws.
           string resname = ds.Tables["ResumeInfo"].Rows[0]["res_Name"].ToString();
           // Only the value is kept, so the table is disposed before returning.
           ds.Tables["ResumeInfo"].Dispose();
           return resname;
        }

        //求人简历基本信息(显示, 并判断该部分的选项如何修改)

        private string GetUserBasicInfo()
        {

            string strd = "";


            //获得简历id(简历中)

            string resumename = GetResumeName();
            //显示简历名
            strd = strd + "<li><a href=\"Personal_Edit.aspx?ResumeID=" + resumeID + "\">"+HttpUtility.HtmlEncode(resumename)+"</a></li>";

            
            //个人信息
            userid = Convert.ToInt32(SoftClass.Instance.GetByKey("userID"));

            // userbiz is created here but this method builds its output only from
            // zp_UserBasicInfoBiz.
            userbiz = new zp_UserBiz();
            zp_UserBasicInfoBiz userinfo = new zp_UserBasicInfoBiz();
            zp_UserBasicInfo record = new zp_UserBasicInfo();
            // The basic info is fetched by user id, not by resume id, so every resume of one user
            // shows the same state here.
            record = userinfo.Select_UserBasicInfo(userid.ToString());
            string UB_Name = record.Ub_Name;
            // An empty name selects smile1.jpg and a filled one selects smile.jpg. The same image
            // choice is made in every section method below.
            if (string.IsNullOrEmpty(UB_Name))
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile1.jpg\" alt=\"个人信息\" /><a href=\"Personal_EditBasic.aspx?ResumeID=" + resumeID + "\">个人信息</a></li>";
            }
            else
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile.jpg\" alt=\"个人信息\" /><a href=\"Personal_EditBasic.aspx?ResumeID=" + resumeID + "\">个人信息</a></li>";
            }
        }


        //求人简历求职意向(显示, 并判断该部分的选项如何修改)

        private string GetJobWill()
        {
            string strd = "";
            zp_ResumeBiz resume = new zp_ResumeBiz();
            DataSet ds = new DataSet();
            ds = resume.GetResumeInfo(resumeID);
            // The trade_ID column is read as text to decide the job-wish state.
            string tradeID = ds.Tables["ResumeInfo"].Rows[0]["trade_ID"].ToString();
            ds.Tables["ResumeInfo"].Dispose();
            // A trade_ID of "1" counts as not filled and shows smile1.jpg. Any other value,
            // including an empty string, shows smile.jpg.
            if (tradeID.Equals("1"))
                return strd = strd + "<li><img src=\"image/personalmanagement/smile1.jpg\" alt=\"职业概况/求职意向\" /><a href=\"Personal_EditWish.aspx?ResumeID=" + resumeID + "\">职业概况/求职意向</a></li>";
            else
                return strd = strd + "<li><img src=\"image/personalmanagement/smile.jpg\" alt=\"职业概况/求职意向\" /><a href=\"Personal_EditWish.aspx?ResumeID=" + resumeID + "\">职业概况/求职意向</a></li>";
        }

        //求人简历的自我评价, 职业目标

        private string GetGoal()
        {
            string strd = "";
            DataSet ds = new DataSet();
            zp_ResumeBiz zpResmue = new zp_ResumeBiz();
            ds = zpResmue.GetResumeInfo(resumeID);
            // The self-evaluation section is judged only by res_GoalScore.
            string strGoal = ds.Tables["ResumeInfo"].Rows[0]["res_GoalScore"].ToString();
            ds.Tables["ResumeInfo"].Dispose();
            // An empty res_GoalScore selects smile1.jpg.
            if (string.IsNullOrEmpty(strGoal))
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile1.jpg\" alt=\"自我评价/职业目标\" /><a href=\"Personal_EditAppraise.aspx?ResumeID=" + resumeID + "\">自我评价/职业目标</a></li>";
            }
            else
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile.jpg\" alt=\"自我评价/职业目标\" /><a href=\"Personal_EditAppraise.aspx?ResumeID=" + resumeID + "\">自我评价/职业目标</a></li>";
            }

        }

        //求人简历的教育背景(显示, 并判断该部分的选项如何修改)
        private string GetEducation()
        {
            string strd = "";
            zp_EducationBiz educationBiz = new zp_EducationBiz();
            DataSet ds = new DataSet();
            // Education rows are read from the zp_Education table for this resume.
            ds = educationBiz.GetEducationByResID(resumeID);
            int count = ds.Tables["zp_Education"].Rows.Count;
            ds.Tables["zp_Education"].Dispose();
            // Zero education rows selects smile1.jpg, and any number of rows selects smile.jpg.
            if (count == 0)
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile1.jpg\" alt=\"教育背景\" /><a href=\"Personal_EditEducate.aspx?ResumeID=" + resumeID + "\">教育背景</a></li>";
            } 
            else
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile.jpg\" alt=\"教育背景\" /><a href=\"Personal_EditEducate.aspx?ResumeID=" + resumeID + "\">教育背景</a></li>";
            }

        }

        //求人简历的工作经验(显示, 并判断该部分的选项如何修改)

        private string GetJobExpreience()
        {
            string strd = "";
            zp_ResumeJobExperienceBiz jobexp = new zp_ResumeJobExperienceBiz();
            DataSet ds = new DataSet();
            // Experience rows are read from the zp_ResumeJobExperience table for this resume.
            ds = jobexp.GetResJobExpByResID(resumeID);
            int count = ds.Tables["zp_ResumeJobExperience"].Rows.Count;
            ds.Tables["zp_ResumeJobExperience"].Dispose();
            // Zero experience rows selects smile1.jpg, and one or more selects smile.jpg.
            if (count == 0)
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile1.jpg\" alt=\"工作经验\" /><a href=\"Personal_EditWork.aspx?ResumeID=" + resumeID + "\">工作经验</a></li>";
            }
            else
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile.jpg\" alt=\"工作经验\" /><a href=\"Personal_EditWork.aspx?ResumeID=" + resumeID + "\">工作经验</a></li>";
            }

        }

        //求人简历的语言能力(显示, 并判断该部分的选项如何修改)

        private string GetResLanguage()
        {
            string strd = "";

            zp_ResumeLanguageBiz resLan = new zp_ResumeLanguageBiz();

            DataSet ds = new DataSet();
            // Language rows are read from the zp_ResumeLanguage table for this resume.
            ds = resLan.GetResLanByResID(resumeID);
            int count = ds.Tables["zp_ResumeLanguage"].Rows.Count;
            ds.Tables["zp_ResumeLanguage"].Dispose();
            // Zero language rows selects smile1.jpg.
            if (count == 0)
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile1.jpg\" alt=\"语言能力\" /><a href=\"Personal_EditLanguage.aspx?ResumeID=" + resumeID + "\">语言能力</a></li>";
            }
            else
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile.jpg\" alt=\"语言能力\" /><a href=\"Personal_EditLanguage.aspx?ResumeID=" + resumeID + "\">语言能力</a></li>";
            }
            
        }

        //求人简历的职业技能(显示, 并判断该部分的选项如何修改)

        private string GetJobSkill()
        {
            string strd = "";
            zp_ResumeBiz resume = new zp_ResumeBiz();
            DataSet ds = new DataSet();
            ds = resume.GetResumeInfo(resumeID);
            // The skill section is judged only by the res_Skill column of the first ResumeInfo
            // row.
            string JobSkill = ds.Tables["ResumeInfo"].Rows[0]["res_Skill"].ToString();
            ds.Tables["ResumeInfo"].Dispose();
            // An empty res_Skill selects smile1.jpg and any text selects smile.jpg.
            if (string.IsNullOrEmpty(JobSkill))
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile1.jpg\" alt=\"职业技能\" /><a href=\"Personal_EditSkill.aspx?ResumeID=" + resumeID + "\">职业技能</a></li>";
            }
            else
            {
                return strd = strd + "<li><img src=\"image/personalmanagement/smile.jpg\" alt=\"职业技能\" /><a href=\"Personal_EditSkill.aspx?ResumeID=" + resumeID + "\">职业技能</a></li>";
            }

        }
    }
}
