/*
 * Business layer for job seekers' resumes, built on one shared zp_ResumeDao. Most methods pass
 * their arguments and results straight through. GetResume, GetResumeByTradeID, GetResumeByJob and
 * GetResumeByJobSort first check that the key exists with a lookup query. They return null when
 * that lookup has no rows, and only then run the real query, so callers have to handle null as
 * well as a DataSet.
 */
using System;
using zp_Dao;
using zp_Model;
using System.Data;
namespace zp_Biz
{
    public class zp_ResumeBiz
    {
        /// <summary>
        /// Shared by all methods; GetResume also reaches it through the local name rd.
        /// </summary>
        zp_ResumeDao dal = new zp_ResumeDao();
        public bool Add_ResumeName(zp_Resume res)
        {
            return dal.Add_ResumeName(res);
        }
        /// <summary>
        /// String-returning version of Add_ResumeName; the bool version only reports success.
        /// </summary>
        public string Add_ResumeName1(zp_Resume res)
        {
            return dal.Add_ResumeName1(res);
        }
        public DataSet GetResumeByUser(string user_ID)
        {
            return dal.GetResumeByUser(user_ID);
        }
        /// <summary>
        /// 查找一条简历ID
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public string Select_ResumeID(zp_Resume res)
        {
            return dal.Select_ResumeID(res);
        }
        /// <summary>
        /// The update methods return the DAO's int as it is; nothing here decides which value means
        /// success.
        /// </summary>
        public int update_ResumeWish(zp_Resume res)
        {
            return dal.update_ResumeWish( res);
        }
        public int update_ResumeWish2(zp_Resume res)
        {
            return dal.update_ResumeWish2(res);
        }
        /// <summary>
        /// 设置求职意向
        /// </summary>
        /// <param name="resume"></param>
        /// <returns></returns>
        public int update_GoalScore(zp_Resume resume)
        {
            return dal.update_GoalScore(resume);
        }
        /// <summary>
        /// The count comes back as a string from the DAO.
        /// </summary>
        public string GetResumeCount(string UserID)
        {
            return dal.GetResumeCount(UserID);
        }
        public DataSet GetResumeInfo(string ResumeID)
        {
            return dal.GetResumeInfo(ResumeID);
        }
        public string GetJobID(string JobSortID)
        {
            return dal.GetJobID(JobSortID);
        }
        public int update_ResumeEduLanExp(zp_Education edu, zp_ResumeLanguage resLanguage, zp_ResumeJobExperience resjobexp)
        {
            return dal.update_ResumeEduLanExp(edu, resLanguage, resjobexp);
        }
        public int update_ResumeName(string res_ID, string res_Name)
        {
            return dal.update_ResumeName(res_ID, res_Name);
        }
        public int update_ResumeSkill(string res_ID, string res_Skill)
        {
            return dal.update_ResumeSkill(res_ID, res_Skill);
        }
        public bool Delete_Resume(zp_Resume resume)
        {
            return dal.Delete_Resume(resume);
        }
        /// <summary>
        /// 获得用户的刷新时间
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public string GetEditTime(string user_ID)
        {
            return dal.GetEditTime(user_ID);
        }
        /// <summary>
        /// 单个刷新
        /// </summary>
        /// <param name="res_ID"></param>
        /// <returns></returns>
        public bool ResEditTime(string res_ID)
        {
            return dal.ResEditTime(res_ID);
        }
        /// <summary>
        /// 全部刷新
        /// </summary>
        /// <param name="res_ids"></param>
        /// <returns></returns>
        public bool ResEditTimeAll(string res_ids)
        {
            return dal.ResEditTimeAll(res_ids);
        }
        /// <summary>
        /// 获得top20的简历
        /// </summary>
        /// <returns></returns>
        public DataSet GetResumeTop20()
        {
            return dal.GetResumeTop20();
        }

        /// <summary>
        /// Fixed-size list; unlike GetAllResume(int top), the size is not a parameter.
        /// </summary>
        public DataSet GetResumeTop10()
        {
            return dal.GetResumeTop10();
        }
        /// <summary>
        /// 获得普通简历分页
        /// </summary>
        /// <param name="pageStar"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet GetPageResume(string pageStar, string pageSize, out int totalCount)
        {
            return dal.GetPageResume(pageStar, pageSize, out totalCount);
        }
        public DataSet GetAllResume()
        {
            return dal.GetAllResume();
        }

        public DataSet GetAllResume(int top)//wap使用
        {
            return dal.GetAllResume(top);
        }
        /// <summary>
        /// The condition string goes to the DAO unchanged.
        /// </summary>
        public DataSet SelectResByCondition(string condition)
        {
            return dal.SelectResByCondition(condition);
        }
        public DataSet GetResume(string res_ID,string user_ID)
        {
            try
            {
                // rd is the same instance as dal, so both steps use one DAO.
                zp_ResumeDao rd = dal;
                DataSet ds = rd.GetResumeInfo(res_ID);
                // An unknown res_ID gives no rows in the ResumeInfo table, so null is returned
                // before the user-specific query runs; a missing table of that name would make
                // this access throw.
                if (ds.Tables["ResumeInfo"].Rows.Count == 0)
                {
                    //无记录
                    return null;
                }
                // The second query needs both the resume ID and the user ID, while the check above
                // used only res_ID.
                return rd.GetResume(res_ID, user_ID);
            }
            catch (Exception ex)
            {
                throw new Exception();
            }
        }
        /// <summary>
        /// 行业搜索ID
        /// </summary>
        /// <param name="trade_ID">行业ID</param>
        /// <returns></returns>
        public DataSet GetResumeByTradeID(string trade_ID)
        {
            try
            { 
                BasicTableBiz bd = new BasicTableBiz();
                // Checks that the trade exists by trade_ID in the zp_Trade table before any resume
                // query.
                DataSet ds = bd.GetTradeByTradeID("trade_ID", trade_ID);
                if (ds.Tables["zp_Trade"].Rows.Count==0)
                {
                    //无记录
                    return null;
                }
                // Runs only when the trade lookup found at least one row.
                return dal.GetResumeByTradeID(trade_ID);
            }
            catch (Exception ex)
            {
                throw new Exception();
            }
        }
        /// <summary>
        /// 职位ID
        /// </summary>
        /// <param name="job_ID"></param>
        /// <returns></returns>
        public DataSet GetResumeByJob(string job_ID)
        {
            try
            {
                BasicTableBiz bd = new BasicTableBiz();
                // This check calls GetJobSort with job_ID and expects the result under the
                // zp_JobSort table name; no rows gives null.
                DataSet ds = bd.GetJobSort(job_ID);
                if (ds.Tables["zp_JobSort"].Rows.Count == 0)
                {
                    //无记录
                    return null;
                }
                return dal.GetResumeByJob(job_ID);
            }
            catch (Exception ex)
            {
                throw new Exception();
            }
        }
        /// <summary>
        /// 职位类别ID
        /// </summary>
        /// <param name="sort_ID"></param>
        /// <returns></returns>
        public DataSet GetResumeByJobSort(string sort_ID)
        {
            try
            {
                BasicTableBiz bd = new BasicTableBiz();
                // Same guard as the trade lookup, keyed on sort_ID against the zp_JobSort table.
                DataSet ds = bd.GetJobSortBySortID("sort_ID", sort_ID);
                if (ds.Tables["zp_JobSort"].Rows.Count == 0)
                {
                    //无记录
                    return null;
                }
                return dal.GetResumeByJobSort(sort_ID);
            }
            catch (Exception ex)
            {
                throw new Exception();
            }
        }
        //推荐一条简历
        public bool ResTJ(string res_ID)
        {
            // Marks one resume as recommended; GetTJ below reads a recommended resume back.
            return dal.ResTJ(res_ID);
        }
        //提取一条推荐简历
        public DataSet GetTJ()
        {
            return dal.GetTJ();
        }
        //高级搜索存储过程分页
        public DataSet AdvanceSearchPro(string pageStar, string pageSize, out int totalCount, string sort_ID, int trade_ID, string name, int job_ID)
        {
            // Page start and size are strings, the total match count comes back in totalCount, and
            // the sort, trade, name and job filters follow.
            return dal.AdvanceSearchPro(pageStar, pageSize, out totalCount, sort_ID, trade_ID, name, job_ID);
        }
        /// <summary>
        /// 求职信
        /// </summary>
        public DataSet GetJobLetter(string user_ID)
        {
            return dal.GetJobLetter(user_ID);
        }
        public string GetJobLetterByID(string jl_ID)
        {
            return dal.GetJobLetterByID(jl_ID);
        }
        //---保存求职意向
        public bool ResumeIdSave(zp_Model.Personal.zp_ResumeId mode)
        {
            // Saving and reading job intent both use the zp_ResumeId model from the Personal
            // namespace, and GetResumeId takes rid as the key.
            return dal.ResumeIdSave(mode);
        }   

     
        //---提取求职意向
        public zp_Model.Personal.zp_ResumeId GetResumeId(string rid)
        {
            return dal.GetResumeId(rid);
        }

        //---提取求职类型
        public string GetWishTrade(string WishTradeId)
        {
            // This and the two lookups below each return one string from the DAO for the given ID;
            // the DAO decides what it holds.
            return dal.GetWishTrade(WishTradeId);
        }

        //---提取期望职位
        public string GetWishJobSort(string WishJobSortId)
        {
            return dal.GetWishJobSort(WishJobSortId);
        }

        //---提取期望工作地点
        public string GetWishAddress(string WishAddressId)
        {
            return dal.GetWishAddress(WishAddressId);
        }

        /// <summary>
        /// 提取我的简历感兴趣的职位
        /// </summary>
        /// <param name="user_ID"></param>
        /// <param name="pageStar"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet GetJobInterPage(string user_ID, string pageStar, string pageSize, out int totalCount)
        {
            // Paged like the other queries, keyed by user_ID, with the row total in totalCount.
            return dal.GetJobInterPage(user_ID, pageStar, pageSize,out totalCount);
        }
    }
}
