/*
 * Keeps a job seeker's saved job postings in zp_JobStow, keyed by the pair user_ID and rel_ID.
 * Methods insert a save, test whether a pair already exists, refresh a save's date, count a user's
 * saves, and list them. Listing comes either as one joined DataSet or page by page through
 * proc_DataPagination. Deletion is always scoped to the owner's user_ID and accepts one id or a
 * comma-separated list bound through BuildIdParams.
 */
using System;
using System.Data;

namespace zp_Dao
{

    /// <summary>
    /// 简述：	收藏职位
    /// </summary>
    public class zp_JobStowDao
    {
        #region Delete_JobStow
        /// <summary>
        /// 删除收藏职位
        /// </summary>
        public bool Delete_JobStow(zp_Model.zp_JobStow jobstow, string js_ID)
        {
            int iResult = 0;
            // Every delete is limited to jobstow.User_ID, so matching ids saved by other users are
            // left alone.
            sql = "delete from zp_JobStow where user_ID=@user_ID";
            System.Data.SqlClient.SqlParameter userid = new System.Data.SqlClient.SqlParameter("@user_ID", jobstow.User_ID);
            System.Data.SqlClient.SqlParameter jobid = new System.Data.SqlClient.SqlParameter();
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> prams = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            prams.Add(userid);
            string[] temp = js_ID.Split(',');
            // Split always yields at least one element, so one of the two branches sets jobid. A
            // single id such as "7" binds the whole string, while "7,9" becomes "and js_ID in
            // (@js_ID0,@js_ID1)".
            if (temp.Length == 1)
            {
                sql += " and js_ID=@js_ID";
                jobid = new System.Data.SqlClient.SqlParameter("@js_ID", js_ID);
            }
            else if (temp.Length > 1)
            {
                sql = sql + " and js_ID in (" + BuildIdParams(temp, "@js_ID", prams) + ")";
                jobid = new System.Data.SqlClient.SqlParameter("@js_ID", js_ID);
            }
            prams.Add(jobid);
            iResult = Job.DBUtility.SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams.ToArray());
            // True when at least one of the user's rows was removed.
            return (iResult > 0);
        }
        #endregion

        #region 添加职位收藏 Insert_JobStow

        public bool Insert_JobStow(zp_Model.zp_JobStow jobstow)
        {
            // js_StowTime stores only the date as yyyy-MM-dd text, so two saves on the same day
            // carry the same time value.
            sql = "insert into zp_JobStow (user_ID,cuser_ID,rel_ID,js_StowTime) values(@user_ID,@cuser_ID,@rel_ID,@js_StowTime)";
            System.Data.SqlClient.SqlParameter[] prams ={
									new System.Data.SqlClient.SqlParameter("@user_ID", jobstow.User_ID),
                                    new System.Data.SqlClient.SqlParameter("@cuser_ID",jobstow.Cuser_ID),
                                    new System.Data.SqlClient.SqlParameter("@rel_ID",jobstow.Rel_ID),
                                    new System.Data.SqlClient.SqlParameter("@js_StowTime",DateTime.Now.ToString("yyyy-MM-dd"))
			};
            return (Job.DBUtility.SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams) > 0);
        }
        #endregion

        #region 是否存在收藏

        public bool IsExistJobStow(zp_Model.zp_JobStow jobstow)
        {
            // Looks up the user and job pair, and only the first matching row is inspected.
            sql = "select js_ID,user_ID,rel_ID,js_StowTime from zp_JobStow where user_ID=@user_ID and rel_ID=@rel_ID";
            System.Data.SqlClient.SqlParameter[] prams ={
									new System.Data.SqlClient.SqlParameter("@user_ID",jobstow.User_ID),
                                        new System.Data.SqlClient.SqlParameter("@rel_ID",jobstow.Rel_ID)
			};
            System.Data.SqlClient.SqlDataReader posts = Job.DBUtility.SqlHelper.ExecuteReader(sql, CommandType.Text, prams);
            if (posts.Read())
            {
                // A match counts only when its js_ID converts to a nonzero integer. Both return
                // paths close the reader first.
                if (System.Convert.ToInt32(posts["js_ID"].ToString()) != 0)
                {
                    posts.Close();
                    posts.Dispose();
                    return true;
                }
            }

            posts.Close();
            posts.Dispose();
            return false;
        }
        #endregion

        #region 获取收藏数量

        /// <summary>
        /// 获取收藏数量
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string GetJobStowCount(string UserID)
        {

            string List = "";

            // The count column is aliased count so it can be read by name. Since count always
            // returns one row, the initial empty string is returned only when no row is read.
            sql = @"select count(js_ID) count from zp_JobStow where user_ID=@user_ID";
            System.Data.SqlClient.SqlParameter[] prams ={
									new System.Data.SqlClient.SqlParameter("@user_ID",UserID)	
								};
            System.Data.SqlClient.SqlDataReader reader = Job.DBUtility.SqlHelper.ExecuteReader(sql, CommandType.Text, prams);
            if (reader.Read())
            {
                // The count is returned as text, for example "3", not as a number.
                List = reader["count"].ToString();
            }

            reader.Close();
            reader.Dispose();
            return List;
        }

        #endregion 获取收藏数量

        #region 更新收藏
        /// <summary>
        /// 更新收藏
        /// </summary>
        /// <returns></returns>
        public bool Update_JobStow(zp_Model.zp_JobStow jobstow)
        {
            // Sets the save date of the user and job pair to today. Returns true when such a row
            // existed.
            sql = "update zp_JobStow set js_StowTime=@js_StowTime where user_ID=@user_ID and rel_ID=@rel_ID";
            System.Data.SqlClient.SqlParameter[] prams ={
									new System.Data.SqlClient.SqlParameter("@js_StowTime",DateTime.Now.ToString("yyyy-MM-dd")),
                                       new System.Data.SqlClient.SqlParameter("@user_ID", jobstow.User_ID),
                                        new System.Data.SqlClient.SqlParameter("@rel_ID",jobstow.Rel_ID)
			};
            return (Job.DBUtility.SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams) > 0);
        }
        #endregion


        #region 查询收藏你读过职位
        /// <summary>
        /// 查询收藏框架中的职位
        /// </summary>
        public System.Data.DataSet GetJobStow(string user_ID)
        {
            // Returns all of the user's saved postings with company and closing date, newest save
            // first, in a table named zp_JobStow.
            sql = "select stow.js_ID,stow.user_ID,com.com_ID,com.com_Name,rel.rel_ID,rel.rel_Name,stow.js_StowTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobStow stow where stow.user_ID=@user_ID and stow.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by js_StowTime desc";
            System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            System.Data.DataSet ds = new System.Data.DataSet();
            sda.Fill(ds, "zp_JobStow");
            sda.Dispose();


            return ds;
        }
        #endregion 查询收藏你读过职位

        #region 人才中心--用户中心我的收藏框架中的职位实现分页
        //人才中心--用户中心我的收藏框架中的职位实现分页
        public System.Data.DataSet GetJobFavoritePage(string user_ID, string pageStar, string pageSize, out int totalCount)
        {
            // Parameters arrive as user, page number, then page size. A pageStar of "0" is passed
            // on as is, and the procedure's page count is not returned.
            System.Data.IDataParameter[] param ={
										new System.Data.SqlClient.SqlParameter("@strFields",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@strTableName",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@strWhere",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@strOrderBy",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@PageSize",System.Data.SqlDbType.Int),
										new System.Data.SqlClient.SqlParameter("@CurrentPage",System.Data.SqlDbType.Int),
										new System.Data.SqlClient.SqlParameter("@PageCount",System.Data.SqlDbType.Int),
										new System.Data.SqlClient.SqlParameter("@RecordCount",System.Data.SqlDbType.Int)
									};
            param[0].Value = "stow.js_ID,stow.[user_ID],com.com_ID,com.com_Name,rel.rel_ID,rel.rel_Name,stow.js_StowTime,rel.rel_EndTime";
            param[1].Value = "zp_Company com inner join  zp_ReleaseJob rel on com.com_ID=rel.com_ID inner join zp_JobStow stow on stow.rel_ID=rel.rel_ID";
            // long.Parse turns user_ID into a number before it is written into the WHERE text, and
            // throws FormatException for non-numeric input.
            param[2].Value = " stow.[user_ID] =" + long.Parse(user_ID);
            param[3].Value = " js_StowTime Desc";
            param[4].Value = pageSize;
            param[5].Value = pageStar;
            param[6].Value = 0;
            param[6].Direction = System.Data.ParameterDirection.Output;
            param[7].Value = 0;
            param[7].Direction = System.Data.ParameterDirection.Output;
            DataSet ds = Job.DBUtility.SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), param);
            // Only @RecordCount is read back, after the procedure call.
            totalCount = int.Parse(param[7].Value.ToString());
            return ds;
        }
        #endregion

        /// <summary>
        /// 为逗号分隔的编号生成参数列表
        /// </summary>
        private static string BuildIdParams(string[] ids, string prefix, System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> prams)
        {
            // Names follow list position, so repeated ids get distinct names: "3,3" binds @js_ID0
            // and @js_ID1, both "3".
            string[] names = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                names[i] = prefix + i;
                prams.Add(new System.Data.SqlClient.SqlParameter(names[i], ids[i].Trim()));
            }
            return string.Join(",", names);
        }
        /// <summary>
        /// Query text shared by all methods, each assigning it before use. con is read once per
        /// instance and is used only by GetJobStow.
        /// </summary>
        private string sql="";
		string con=zp_Dao.GetConnectionStringDao.GetConn();
    }
}
