/*
 * Wraps zp_JobLetterDao, forwarding each call and returning its result unchanged. Most methods
 * take a whole zp_JobLetter entity; GetJobLetterByJLID takes a plain id string instead.
 */
using System.Data;
using zp_Dao;
using zp_Model;
namespace zp_Biz
{
    public class zp_JobLetterBiz
    {
        private zp_JobLetterDao dal = new zp_JobLetterDao();
        public DataSet GetJobLetter(string user_ID)
        {
            return dal.GetJobLetter(user_ID);
        }
        public bool Insert_JobLetter(zp_JobLetter jobletter)
        {
            return dal.Insert_JobLetter(jobletter);
        }
        /// <summary>
        /// Same input as Insert_JobLetter, but returns the data layer's string instead of a bool.
        /// </summary>
        public string Insert_JobLetter1(zp_JobLetter jobletter)
        {
            return dal.Insert_JobLetter1(jobletter);
        }
        /// <summary>
        /// The whole entity is passed as the lookup argument; GetJobLetterByJLID below takes just
        /// an id string.
        /// </summary>
        public zp_JobLetter GetJobLetterByID(zp_JobLetter jobletter)
        {
            return dal.GetJobLetterByID(jobletter);
        }
        public bool Update_JobLetter(zp_JobLetter jobletter)
        {
            return dal.Update_JobLetter(jobletter);
        }
        public bool Delete_JobLetter(zp_JobLetter jobletter)
        {
            return dal.Delete_JobLetter(jobletter);
        }
        /// <summary>
        ///  输入JL_PreID获取求职意向实体
        /// </summary>
        public zp_JobLetter GetJobLetterByJLID(string id)
        {
            return dal.GetJobLetterByJLID(id);
        }
    }
}
