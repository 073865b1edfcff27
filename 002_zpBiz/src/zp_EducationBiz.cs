/*
 * Passes resume education records between callers and one shared zp_EducationDao, with no checks
 * of its own. It covers inserts, updates, deletes, an ID lookup from a filled record, all rows for
 * a resume as a DataSet, and a single entry by its own ID. Each method returns exactly what the
 * DAO returns.
 */
using zp_Dao;
using zp_Model;
using System.Data;
namespace zp_Biz
{
   public class zp_EducationBiz
    {
       zp_EducationDao edudao = new zp_EducationDao();
        /// <summary>
        /// 学历表插入
        /// </summary>
        public bool Insert_Education(zp_Education edu)
        {
            return edudao.Insert_Education(edu);   
        }
        /// <summary>
        /// 学历表插入(添加一个特定的插入方法)
        /// </summary>
        public string Insert_Education1(zp_Education edu)
        {
            // Differs from Insert_Education only in returning the DAO's string result instead of a
            // bool.
            return edudao.Insert_Education1(edu);
        }
        /// <summary>
        /// 修改教育经历
        /// </summary>
        /// <param name="edu"></param>
        /// <returns></returns>
        public bool Update_Education(zp_Education edu)
        {
            return edudao.Update_Education(edu);
        }
        public string Select_EducationID(zp_Education edu)
        {
            return edudao.Select_EducationID(edu);
        }

        /// <summary>
        /// 提取一个用户的所有简历时调用(通过简历ID)
        /// </summary>
        /// <param name="resumeID"></param>
        /// <returns></returns>
        public DataSet GetEducationByResID(string resumeID)
        {
            return edudao.GetEducationByResID(resumeID);
        }
        /// <summary>
        /// 提取一条简历的时候调用(通过学历ID)
        /// </summary>
        /// <param name="edu_ID"></param>
        /// <returns></returns>
        public zp_Education GetEducationByEduID(string edu_ID)
        {
            // Returns a single typed record, unlike GetEducationByResID, which returns a DataSet
            // with the rows for a whole resume.
            return edudao.GetEducationByEduID(edu_ID);
        }
        public bool Delete_Education(zp_Education edu)
        {
            return edudao.Delete_Education(edu);
        }
    }
}
