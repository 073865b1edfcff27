/*
 * Increments click or view counters by one on single rows of zp_Company, zp_Trade, zp_ReleaseJob
 * and zp_Resume. Each method issues one parameterized UPDATE through SqlHelper and reports whether
 * a row changed. The addition happens inside the UPDATE itself, so there is no separate read whose
 * value a concurrent call could overwrite.
 */
using System.Data;
using System.Data.SqlClient;
using Job.DBUtility;
namespace zp_Dao
{
    /// <summary>
    ///公用更新数量
    /// </summary>
    public class zp_AllCountDao
    {
        /// <summary>
        /// Scratch SQL text overwritten by each method.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// 公司更新数量
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public bool ComCount(string com_ID)
        {
            sql = "update zp_Company set com_Count=com_Count+1 where com_ID=@com_ID";
            // False when no company has this com_ID. A NULL com_Count stays NULL, because NULL+1
            // is NULL in SQL.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@com_ID", com_ID)) > 0;
        }


        /// <summary>
        /// 更新行业点击量
        /// </summary>
        /// <param name="trade_ID"></param>
        /// <returns></returns>
        public bool TradeCount(string trade_ID)
        {
            sql = "update zp_Trade set trade_count=trade_count+1 where trade_ID=@trade_ID";
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@trade_ID", trade_ID)) > 0;
        }

        /// <summary>
        /// 更新招聘信息点击数
        /// </summary>
        /// <param name="rel_ID"></param>
        /// <returns></returns>
        public bool RelCount(string rel_ID)
        {
            sql = "update zp_ReleaseJob set rel_Count=rel_Count+1 where rel_ID=@rel_ID";
            // False for an unknown rel_ID, as with the other counters.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@rel_ID", rel_ID)) > 0;
        }

        /// <summary>
        /// 更新简历被查看数
        /// </summary>
        /// <param name="res_ID"></param>
        /// <returns></returns>
        public bool ResCount(string res_ID)
        {
            sql = "update zp_Resume set res_Count=res_Count+1 where res_ID=@res_ID";
            // Same pattern as the other counters; returns true only if the res_ID exists.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@res_ID", res_ID)) > 0;
        }
    }
}
