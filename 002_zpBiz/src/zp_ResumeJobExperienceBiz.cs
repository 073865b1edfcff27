/*
 * Passes a resume's work-experience records to and from one shared zp_ResumeJobExperienceDao, with
 * no checks of its own. It covers inserts in bool and string-returning forms, an ID lookup from a
 * record, listing by resume as a DataSet, a single fetch by exp_ID, update and delete. Results are
 * returned exactly as the DAO gives them.
 */
using zp_Dao;
using zp_Model;
using System.Data;
namespace zp_Biz
{
   public class zp_ResumeJobExperienceBiz
    {
        zp_ResumeJobExperienceDao dal = new zp_ResumeJobExperienceDao();
        /// <summary>
        /// 工作经历插入
        /// </summary>
        public bool Insert_JobExperience(zp_ResumeJobExperience resJobExp)
        {
            return dal.Insert_JobExperience(resJobExp);
        }
        /// <summary>
        /// 工作经历插入
        /// </summary>
        public string Insert_JobExperience1(zp_ResumeJobExperience resJobExp)
        {
            // Same insert as Insert_JobExperience, but it returns the DAO's string result, which
            // the bool form does not expose.
            return dal.Insert_JobExperience1(resJobExp);
        }
        public string Select_ResExperienceID(zp_ResumeJobExperience resJobExp)
        {
            return dal.Select_ResExperienceID(resJobExp);
        }
        /// <summary>
        /// 通过简历ID找出工作经历
        /// </summary>
        /// <param name="resumeID"></param>
        /// <returns></returns>
        public DataSet GetResJobExpByResID(string resumeID)
        {
            // Returns every experience row of one resume, while GetResJobExpByExpID returns a
            // single typed record.
            return dal.GetResJobExpByResID(resumeID);
        }
        /// <summary>
        /// 通过ExpID找出工作经历
        /// </summary>
        /// <param name="exp_ID"></param>
        /// <returns></returns>
        public zp_ResumeJobExperience GetResJobExpByExpID(string exp_ID)
        {
            return dal.GetResJobExpByExpID(exp_ID);
        }
        //修改工作经历
        public bool Update_JobExperience(zp_ResumeJobExperience exp)
        {
            return dal.Update_JobExperience(exp);
        }
        public bool Delete_JobExperience(zp_ResumeJobExperience resjobexp)
        {
            return dal.Delete_JobExperience(resjobexp);
        }
    }
}
