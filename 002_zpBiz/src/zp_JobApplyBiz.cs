/*
 * Handles job applications: Insert_JobApply asks the data layer whether a matching application
 * exists and when it was made, then inserts a new one, skips a repeat made within a day, or
 * updates the existing record. CRTime holds the one-day rule; the other methods forward delete,
 * list, paging, existence and count calls to one zp_JobApplyDao held by the instance.
 */
using System;
using zp_Dao;
using zp_Model;
using System.Data;

namespace zp_Biz
{
    /// <summary>
    /// 职位申请业务类
    /// </summary>
    public class zp_JobApplyBiz
    {
        zp_JobApplyDao jadao = new zp_JobApplyDao();

        /// <summary>
        /// 删除职位申请表
        /// </summary>
        /// <param name="jobapply"></param>
        /// <param name="ja_ID"></param>
        /// <returns></returns>
        public bool Delete_JobApply(zp_JobApply jobapply, string ja_ID) 
        {
            return jadao.Delete_JobApply(jobapply, ja_ID);
        }
        /// <summary>
        /// 插入职位申请表
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public bool Insert_JobApply(zp_JobApply jobapply)
        {
            DateTime tim = new DateTime();
            // A return of 0 means no matching application; any other value is taken as the
            // existing record's ID, and tim as its stored time.
            int iD = jadao.IsExistJobApply(jobapply, out tim);
            if (iD == 0)
            {
                if (jadao.Insert_JobApply(jobapply))
                {
                    return true;
                }
            }
            else// 已存在，判断时间，是否超一天,超一天可更新
            {
                // The time is turned into text and parsed back inside CRTime, so both steps use
                // the current culture's format. If under a day has passed, true is returned
                // without writing anything.
                if (this.CRTime(tim.ToString()))
                {
                    return true;
                }
                // The found ID is copied onto the caller's object so the update targets the
                // existing record.
                jobapply.Ja_ID = Convert.ToInt32(iD);
                if (jadao.Update_JobApply(jobapply))
                {
                    return true;
                }
            }
            // Reached only when the insert or the update reports failure.
            return false;
        }

        /// <summary>
        /// 获取职位申请列表
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobApply(string user_ID) 
        {
            return jadao.GetJobApply(user_ID);
        }

        /// <summary>
        /// 获取职位申请列表
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobApplyPage(string user_ID,string pageStar, string pageSize, out int totalCount) 
        {
            return jadao.GetJobApplyPage(user_ID, pageStar, pageSize, out totalCount);
        }

        /// <summary>
        /// 判断时间是否已超一天,超一天可发送,否则不发送
        /// </summary>
        /// <param name="t">要判断的时间,可以为data或string格式</param>
        /// <returns></returns>
        public bool CRTime(string t)
        {
            DateTime timeNow = DateTime.Parse(t);
            DateTime nowTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            TimeSpan ts = nowTime - timeNow;//相差1天

            // Days truncates: 10 hours ago gives 0 and returns true, 30 hours ago gives 1 and
            // returns false.
            if (ts.Days < 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断 职位申请 是否已存在且申请时间
        /// </summary>
        /// <param name="jobapply"></param>
        /// <param name="tim"></param>
        /// <returns></returns>
        public int IsExistJobApply(zp_JobApply jobapply,out DateTime tim) 
        {
            return jadao.IsExistJobApply(jobapply, out tim);
        }

        /// <summary>
        /// 求职登陆记录 数量
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string GetJobApplyCount(string UserID) 
        {
            return jadao.GetJobApplyCount(UserID);
        }
    }
}
