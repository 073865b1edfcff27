/*
 * Reads a user's resumes and deletes resumes together with their dependent rows. Delete_Resume
 * runs five deletes, each built through BuildInClause from the same comma-separated ID list,
 * inside one TransactionScope so that they commit or roll back together. GetResumeByUser returns
 * the resume list ordered newest res_ID first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Job.DBUtility;
namespace zp_Dao
{
    /// <summary>
    ///简历
    /// </summary>
    public class zp_AResumeDao
    {

        /// <summary>
        /// Scratch SQL text for GetResumeByUser; Delete_Resume declares its own local sql instead.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Connection string read once when the instance is constructed; only GetResumeByUser uses
        /// it.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 根据用户ID获取简历信息
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetResumeByUser(string user_ID)
        {
            sql = "select res_ID,user_ID, res_Name,res_Count from zp_Resume where user_ID=@user_ID order by res_ID desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            // One table named zp_Resume, empty when the user has no resumes.
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 删除个人简历
        /// </summary>
        /// <param name="res_ID"></param>
        /// <returns></returns>
        public bool Delete_Resume(string res_ID)
        {
            bool flag = false;
            TransactionOptions tranOption = new TransactionOptions();
            tranOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            tranOption.Timeout = TransactionManager.DefaultTimeout;
            // Required joins an ambient transaction if the caller already has one. Otherwise it
            // starts a new one with ReadCommitted isolation and the default timeout. SqlClient
            // connections opened inside the scope enlist in it by default.
            TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, tranOption);
            try
            {
                SqlParameter[] pams;
                // The resume rows are deleted first, then their education, job experience,
                // language and company-resume rows, all matched on the same res_ID list.
                string sql = "delete zp_Resume where res_ID in (" + BuildInClause(res_ID, "@res_ID", out pams) + ")";
                int i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams);
                // BuildInClause is called again for each statement, so every command gets its own
                // newly created SqlParameter objects with the same names and values.
                string sql2 = "delete zp_Education where res_ID in (" + BuildInClause(res_ID, "@res_ID", out pams) + ")";
                int j = SqlHelper.ExecuteNonQuery(sql2, CommandType.Text, pams);
                string sql3 = "delete zp_ResumeJobExperience where res_ID in (" + BuildInClause(res_ID, "@res_ID", out pams) + ")";
                int k = SqlHelper.ExecuteNonQuery(sql3, CommandType.Text, pams);
                string sql4 = "delete zp_ResumeLanguage where res_ID in (" + BuildInClause(res_ID, "@res_ID", out pams) + ")";
                int h = SqlHelper.ExecuteNonQuery(sql4, CommandType.Text, pams);
                string sql5 = "delete zp_CompanyResume where res_ID in (" + BuildInClause(res_ID, "@res_ID", out pams) + ")";
                int g = SqlHelper.ExecuteNonQuery(sql5, CommandType.Text, pams);
                // Reached only when all five statements ran without throwing. Row counts are not
                // checked, so IDs that match nothing still give true.
                flag = true;
            }

            catch (SqlException)
            {
                // Only SqlException is caught and turned into a false result; other exceptions
                // propagate to the caller.
                flag = false;
            }
            // Complete is called only when every delete succeeded, so after a SqlException the
            // deletes that already ran are rolled back rather than committed.
            if (flag)
            {
                tran.Complete();
            }
            // Dispose ends the scope, and that is the point where the work is actually committed
            // or rolled back.
            tran.Dispose();
            return flag;
        }

        /// <summary>
        /// 将逗号分隔的ID列表转为参数占位符
        /// </summary>
        private static string BuildInClause(string ids, string name, out SqlParameter[] pams)
        {
            // Null becomes an empty list, blank entries from doubled commas are dropped and the
            // rest are trimmed. So "3, 8," yields @res_ID0 = "3" and @res_ID1 = "8".
            string[] items = (ids ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            pams = new SqlParameter[items.Length];
            string[] names = new string[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                names[i] = name + i;
                pams[i] = new SqlParameter(names[i], items[i].Trim());
            }
            return string.Join(",", names);
        }
    }
}
