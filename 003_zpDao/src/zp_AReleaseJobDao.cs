/*
 * Backs the admin handling of job postings in zp_ReleaseJob. The read methods return DataSets:
 * either one user's own postings, or all postings joined to zp_Company by user_ID, optionally
 * filtered by a search key. Delete_ReleaseJob removes postings and the resumes submitted to them
 * inside one transaction. It uses InParameters to turn a comma-separated id list into named
 * parameters. IsLock sets a posting's lock flag to the value passed in.
 */
using System;
using System.Collections.Generic;
using zp_Model;
using Job.DBUtility;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
/*
 * 后台招聘信息管理
 */

namespace zp_Dao
{
    public class zp_AReleaseJobDao
    {
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();
        public DataSet GetReleaseJob(string user_ID)
        {
            sql = "select rel_ID,rel_Name,user_ID,com_ID,rel_CreateTime,rel_EditTime,sort_ID,jn_ID,rel_EndTime,rel_Number,rel_Description,money_ID,rel_Deal,exp_ID,qua_ID,lan_ID,lq_ID,rel_Rest,rel_Count,IsLock from zp_ReleaseJob where user_ID=@user_ID";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            // The result table is named zp_ReleaseJob, so callers can look it up by that name as
            // well as by index 0.
            sda.Fill(ds, "zp_ReleaseJob");
            sda.Dispose();
            return ds;
        }
        /// <summary>
        /// 获取招聘管理数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetReleaseJob()
        {
            // Postings join their company through user_ID rather than com_ID, and the most
            // recently edited come first.
            sql = "select rel_ID,rel_Name,zp_ReleaseJob.user_ID,zp_ReleaseJob.com_ID,IsLock,com_Name,rel_EditTime,rel_EndTime from zp_ReleaseJob,zp_Company where zp_ReleaseJob.user_ID=zp_Company.user_ID  order by rel_EditTime Desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            return ds;
        }
        /// <summary>
        /// 搜索招聘信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DataSet GetReleaseJobSearch(string key)
        {
            sql = "select rel_ID,rel_Name,zp_ReleaseJob.user_ID,zp_ReleaseJob.com_ID,IsLock,com_Name,rel_EditTime,rel_EndTime from zp_ReleaseJob,zp_Company where zp_ReleaseJob.user_ID=zp_Company.user_ID and (rel_Name like '%' + @key + '%' or com_Name like '%' + @key + '%') order by rel_EditTime Desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            // The key is matched as a substring of either the job name or the company name. A null
            // key becomes empty, and '%'+''+'%' then matches every row of the join.
            sda.SelectCommand.Parameters.AddWithValue("@key", key ?? "");
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            return ds;
        }
        /// <summary>
        /// 删除招聘信息
        /// </summary>
        /// <param name="rel_ID"></param>
        /// <returns></returns>
        public bool Delete_ReleaseJob(string rel_ID)
        {
            Boolean result = false;
            System.Transactions.TransactionOptions option = new System.Transactions.TransactionOptions();
            option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            option.Timeout = System.Transactions.TransactionManager.DefaultTimeout;
            // Uses ReadCommitted isolation and the default timeout. Both deletes below run inside
            // this ambient transaction.
            System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required,  option);
            try
            {
                //删除招聘信息
                List<SqlParameter> relJobParams = new List<SqlParameter>();
                // E.g. "3, 8" expands to rel_ID in (@rel_ID0,@rel_ID1) with values "3" and "8".
                string sqlDelRelJob = "delete from zp_ReleaseJob where rel_ID in (" + InParameters(rel_ID, "@rel_ID", relJobParams) + ")";
                SqlHelper.ExecuteNonQuery(sqlDelRelJob, CommandType.Text, relJobParams.ToArray());

                // 删除投放简历
                List<SqlParameter> companyResumeParams = new List<SqlParameter>();
                // A second list is built because a SqlParameter can belong to only one command's
                // collection at a time.
                string sqlDelCompanyResume = "delete from zp_CompanyResume where rel_ID in (" + InParameters(rel_ID, "@rel_ID", companyResumeParams) + ")";
                SqlHelper.ExecuteNonQuery(sqlDelCompanyResume, CommandType.Text, companyResumeParams.ToArray());
                result = true;
            }
            catch (SqlException)
            {
                // Only SqlException is caught here. Other exception types leave the method without
                // reaching Complete.
                result = false;
            }
            // Complete is called only when both deletes succeeded; otherwise they are rolled back.
            if (result)
                scope.Complete();
            scope.Dispose();
            return result;
        }
        //修改锁定状态
        public bool IsLock(string id, string sty)
        {
            sql = "update zp_ReleaseJob set IsLock=@IsLock where rel_ID=@rel_ID";
            SqlParameter[] parameter = { new SqlParameter("@IsLock", sty), new SqlParameter("@rel_ID", id) };
            // Returns true when at least one posting has the given rel_ID. sty is stored exactly
            // as passed.
            return SqlHelper.ExecuteSql(sql, parameter) > 0;
        }

        /// <summary>
        /// Splits ids on commas and trims each piece. It adds one parameter per piece, named prefix
        /// plus its index, and returns the names joined for an IN list. Null or empty input still
        /// yields one parameter holding an empty string.
        /// </summary>
        private static string InParameters(string ids, string prefix, List<SqlParameter> list)
        {
            string[] parts = (ids ?? "").Split(',');
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                names[i] = prefix + i;
                list.Add(new SqlParameter(names[i], parts[i].Trim()));
            }
            return string.Join(",", names);
        }
    }
}
