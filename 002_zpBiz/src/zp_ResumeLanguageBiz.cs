using System.Data;

using zp_Model;
using zp_Dao;

/// <summary>
///zp_ResumeLanguageBiz 的摘要说明
/// </summary>
namespace zp_Biz
{
    public class zp_ResumeLanguageBiz
    {
        zp_ResumeLanguageDao dao = new zp_ResumeLanguageDao();

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="resLanguage"></param>
        /// <returns></returns>
        public bool Insert_ResumeLanguage(zp_ResumeLanguage resLanguage)
        {
            return dao.Insert_ResumeLanguage(resLanguage);
        }

        /// <summary>
        /// Inserts a language entry and returns a string instead of a flag; what the string holds
        /// is decided in the data layer.
        /// </summary>
        public string Insert_ResumeLanguage1(zp_ResumeLanguage resLanguage)
        {
            return dao.Insert_ResumeLanguage1(resLanguage);
        }
        /// <summary>
        /// 根据ResumeID，得到外语情况
        /// </summary>
        /// <param name="resumeID"></param>
        /// <returns></returns>
        public DataSet GetResLanByResID(string resumeID)
        {
            return dao.GetResLanByResID(resumeID);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="resLanguage"></param>
        /// <returns></returns>
        public bool Update_ResumeLanguage(zp_ResumeLanguage resLanguage)
        {
            return dao.Update_ResumeLanguage(resLanguage);
        }

        /// <summary>
        /// 根据id得到外语
        /// </summary>
        /// <param name="rl_ID"></param>
        /// <returns></returns>
        public zp_ResumeLanguage GetResLanByRLID(string rl_ID)
        {
            return dao.GetResLanByRLID(rl_ID);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="resLanguage"></param>
        /// <returns></returns>
        public bool Delete_ResumeLanguage(zp_ResumeLanguage resLanguage)
        {
            return dao.Delete_ResumeLanguage(resLanguage);
        }
    }
}
