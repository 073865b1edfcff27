/*
 * Manages a company's resume folder, where Cr_Stow picks the path: 1 means a saved resume, and any
 * other value is handled as a discussion record. Insert_CompanyResume first asks the shared DAO
 * for an existing record, then inserts, skips or updates. It uses CRTime to allow at most one
 * update per day. The other methods pass straight through to the DAO.
 */
using System;
using zp_Dao;
using zp_Model;
using System.Data;

namespace zp_Biz
{
    public class zp_CompanyResumeBiz
    {
        zp_CompanyResumeDao dal = new zp_CompanyResumeDao();
        /// <summary>
        /// 插入简历夹
        /// </summary>
        /// <param name="comres"></param>
        /// <returns></returns>
        public bool Insert_CompanyResume(zp_CompanyResume comres)
        {
            // Stow value 1 means saving the resume, and a record that already exists counts as
            // success, so saving the same resume twice does no harm.
            if (comres.Cr_Stow == 1)
            {
                if (dal.IsExistStow1(comres).Cr_ID == 0)
                {
                    if (dal.Insert_CompanyResume(comres))
                        return true;
                }
                else
                {
                    //此简历已经收藏过
                    return true;
                }
            }
            else
            {
                zp_CompanyResume comresDiscuss = new zp_CompanyResume();
                comresDiscuss = dal.IsExistStow0(comres);
                // Copying the found Cr_ID into the incoming record makes the later update hit the
                // existing row; when nothing exists it stays 0 and an insert follows.
                comres.Cr_ID = comresDiscuss.Cr_ID;
                if (comresDiscuss.Cr_ID == 0)
                {
                    if (dal.Insert_CompanyResume(comres))
                        return true;
                }
                else
                {
                    // If the existing record is less than a day old, the call reports success
                    // without writing, so repeat submissions within a day keep the first one.
                    if (CRTime(comresDiscuss.Cr_Time))
                        return true;
                    if (dal.Update_CompanyResume(comres))
                        return true;
                }
            }
            // Reached only when the DAO insert or update reports failure.
            return false;
        }
        /// <summary>
        /// 查询最近1天，有没有给简历评论
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool CRTime(string t)
        {
            DateTime old = DateTime.Parse(t);
            // Passing the current time through a seconds-precision string drops the fractional
            // seconds before the subtraction; t must also parse as a date or DateTime.Parse
            // throws.
            DateTime news = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            TimeSpan sp = news - old;

            // Days counts whole elapsed days. A gap of 23 hours 59 minutes gives 0 and true, while
            // 25 hours gives 1 and false; a time in the future gives zero or a negative number, so
            // it also returns true.
            if (sp.Days < 1)
            {
                return true;
            }
            return false;
        }
        //删除数据
        public bool Delete_CompanyResume(string cr_ID, int cr_Stow)
        {
            return dal.Delete_CompanyResume(cr_ID, cr_Stow);
        }
        public bool Delete_CompanyResume(string sd, string userid, int cr_Stow)
        {
            return dal.Delete_CompanyResume(sd, userid, cr_Stow);
        }
        //企业浏览一个简历
        public DataSet GetThisResume(string res_ID)
        {
            return dal.GetThisResume(res_ID);
        }

        public bool ValidateCRID(string user_ID, string cr_ID, zp_CompanyResume comres)
        {
            return dal.ValidateCRID(user_ID, cr_ID, comres);
        }
        //查找简历夹
        public DataSet GetCompanyResume(string user_ID)
        {
            return dal.GetCompanyResume(user_ID);
        }
        // 企业用户简历夹
        public DataSet GetComResPage(string pageSize, string pageStar, string user_ID, string username, string rel_id, string qua_ID, string workTime_ID, out  int totalCount, out  int pageCount)
        {
            return dal.GetComResPage(pageSize, pageStar, user_ID, username, rel_id, qua_ID, workTime_ID, out totalCount, out pageCount);
        }
        //另加
        public DataSet GetCompanyResumeStow(string pageSize, string pageStar, string user_ID, string keys, out  int totalCount, out  int pageCount)
        {
            return dal.GetCompanyResumeStow(pageSize, pageStar, user_ID, keys, out totalCount, out pageCount);
        }
        public DataSet GetCompanyResumeStow(string user_ID)
        {
            return dal.GetCompanyResumeStow(user_ID);
        }

        public string GetCompanyResumeStowCount(string user_ID, EmResumeStow stow)
        {
            return dal.GetCompanyResumeStowCount(user_ID, stow);
        }
    }
}
