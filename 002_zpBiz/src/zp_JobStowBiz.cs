/*
 * Keeps a user's saved-jobs folder on one shared zp_JobStowDao. The business layer decides
 * insertion as an upsert, while deletion, listing, paging and counting pass straight through.
 */
using zp_Dao;
using zp_Model;
using System.Data;
namespace zp_Biz
{
    public class zp_JobStowBiz
    {
        /// <summary>
        /// Shared DAO; Insert_JobStow refers to it through the local name rd, and both names point
        /// to the same instance.
        /// </summary>
        zp_JobStowDao dal = new zp_JobStowDao();
        //从工作收藏夹删除
        public bool Delete_JobStow(zp_JobStow jobstow,string js_ID)
        {
            return dal.Delete_JobStow(jobstow,js_ID);
        }
        //插入
        public bool Insert_JobStow(zp_JobStow jobstow)
        {
            //如果存在此条记录，那么更新而不是插入新记录。
            zp_JobStowDao rd = dal;
            // An existing entry for the same job is updated instead of being duplicated; false
            // comes back only if the chosen DAO write reports failure.
            if (rd.IsExistJobStow(jobstow))
            {
                if (rd.Update_JobStow(jobstow))
                    return true;
            }
            else
            {
                if (rd.Insert_JobStow(jobstow))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 查找一个用户的工作收藏
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobStow(string user_ID)
        {
            return dal.GetJobStow(user_ID);
        }
        public DataSet GetJobFavoritePage(string user_ID,string pageStar,string pageSize,out int totalCount)
        {
            return dal.GetJobFavoritePage(user_ID, pageStar, pageSize, out totalCount);
        }
        public string GetJobStowCount(string UserID)
        {
            return dal.GetJobStowCount(UserID);
        }
    }
}
