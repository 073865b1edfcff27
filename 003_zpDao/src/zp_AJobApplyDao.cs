/*
 * Reads and deletes a user's job applications in zp_JobApply. The read joins each application to
 * its posted job and company, newest first. The delete takes a comma-separated id list and uses
 * BuildIdParams to bind every id as its own parameter.
 */
using System;

namespace zp_Dao
{
    public class zp_AJobApplyDao
    {
        #region 查询申请过的职位

        /// <summary>
        /// 查询申请过的职位
        /// </summary>
        public System.Data.DataSet GetJobApply(string user_ID)
        {
            // Inner joins keep only applications whose job and company rows both exist, and
            // rel_EndTime is returned next to the apply time.
            sql = "select ja.ja_ID,ja.user_ID,com.com_Name,rel.rel_Name,ja.ja_ApplyTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobApply ja where ja.user_ID=@user_ID and ja.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by ja_ApplyTime desc";
            System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            System.Data.DataSet ds = new System.Data.DataSet();
            sda.Fill(ds, "zp_JobApply");
            sda.Dispose();
            return ds;
        }
        #endregion 查询申请过的职位

        #region 删除申请
        /// <summary>
        /// 删除申请
        /// </summary>
        /// <param name="ja_ID"></param>
        /// <returns></returns>
        public bool Delete_JobApply(string ja_ID)
        {
            int result = 0;
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> prams = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            // For ja_ID "4, 9" the text becomes "in (@ja_ID0,@ja_ID1)" with bound values "4" and
            // "9"; a null ja_ID throws before any SQL runs.
            sql = "delete from zp_JobApply where ja_ID in (" + BuildIdParams(ja_ID.Split(','), "@ja_ID", prams) + ")";
            prams.Add(new System.Data.SqlClient.SqlParameter("@ja_ID", ja_ID));
            result = Job.DBUtility.SqlHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, prams.ToArray());
            // Ids that match nothing give false rather than an error.
            return (result > 0);
        }
        #endregion 删除申请

        /// <summary>
        /// 为逗号分隔的编号生成参数列表
        /// </summary>
        private static string BuildIdParams(string[] ids, string prefix, System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> prams)
        {
            string[] names = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                names[i] = prefix + i;
                prams.Add(new System.Data.SqlClient.SqlParameter(names[i], ids[i].Trim()));
            }
            return string.Join(",", names);
        }

		#region 变量
		private string sql="";
		/// <summary>
		/// Read once when the instance is constructed, then reused by GetJobApply.
		/// </summary>
		string con=zp_Dao.GetConnectionStringDao.GetConn();
		#endregion
    }
}
