/*
 * Lists and deletes a user's saved jobs in zp_JobStow. GetJobStow returns each saved posting with
 * its company and closing date, latest save first. Delete_JobStow turns a comma-separated id
 * string into one bound parameter per id through BuildIdParams and deletes those rows.
 */
using System;

namespace zp_Dao
{
    public class zp_AJobStowDao
    {
        #region 查询收藏你读过职位
        /// <summary>
        /// 查询收藏你读过职位
        /// </summary>
        public System.Data.DataSet GetJobStow(string user_ID)
        {
            // com_ID and rel_ID are selected along with the names, so each row carries the keys of
            // its company and job.
            sql = "select stow.js_ID,stow.user_ID,com.com_ID,com.com_Name,rel.rel_ID,rel.rel_Name,stow.js_StowTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobStow stow where stow.user_ID=@user_ID and stow.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by js_StowTime desc";
            System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            System.Data.DataSet ds = new System.Data.DataSet();
            sda.Fill(ds, "zp_JobStow");
            sda.Dispose();
            return ds;
        }
        #endregion 查询收藏你读过职位

        #region 删除收藏
        /// <summary>
        /// 删除收藏
        /// </summary>
        /// <param name="js_ID"></param>
        /// <returns></returns>
        public bool Delete_JobStow(string js_ID)
        {
            int result = 0;
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> prams = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            // Ids are trimmed, so "2, 5 ,8" binds "2", "5" and "8". Rows match by js_ID alone,
            // with no user condition.
            sql = "delete from zp_JobStow where js_ID in (" + BuildIdParams(js_ID.Split(','), "@js_ID", prams) + ")";
            prams.Add(new System.Data.SqlClient.SqlParameter("@js_ID", js_ID));
            result = Job.DBUtility.SqlHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, prams.ToArray());
            // False when none of the listed ids existed.
            return (result > 0);
        }
        #endregion 删除收藏

        /// <summary>
        /// 为逗号分隔的编号生成参数列表
        /// </summary>
        private static string BuildIdParams(string[] ids, string prefix, System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> prams)
        {
            string[] names = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                // Names are numbered by list position, giving @js_ID0, @js_ID1 and so on, so
                // repeated ids still get distinct parameter names.
                names[i] = prefix + i;
                prams.Add(new System.Data.SqlClient.SqlParameter(names[i], ids[i].Trim()));
            }
            return string.Join(",", names);
        }
        
		#region 变量
		private string sql="";
		string con=zp_Dao.GetConnectionStringDao.GetConn();
		#endregion
   }
}
