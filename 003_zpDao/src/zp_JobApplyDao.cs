/*
 * Stores and queries a job seeker's applications in zp_JobApply, each linking a user, a posting
 * (rel_ID) and an apply time. IsExistJobApply reports whether a user already applied to a posting,
 * Insert_JobApply adds a new application and Update_JobApply refreshes an existing one. Listing
 * reads join zp_JobApply to zp_ReleaseJob and zp_Company. They return either a whole DataSet or
 * one page at a time through the proc_DataPagination stored procedure, whose RecordCount output
 * gives the total. Deletion accepts one id or a comma-separated list.
 */
using System;
using System.Collections.Generic;
using zp_Model;
using Job.DBUtility;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
/*
 * 我的职位申请表
 */
namespace zp_Dao
{
    public class zp_JobApplyDao
    {
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();
        /// <summary>
        /// 删除职位申请
        /// </summary>
        /// <param name="jobapply"></param>
        /// <param name="ja_ID"></param>
        /// <returns></returns>
        public bool Delete_JobApply(zp_JobApply jobapply,string ja_ID)
        {
            int count = 0;
            sql = "delete from zp_JobApply where user_ID=@user_ID";
            SqlParameter pa = new SqlParameter("@user_ID",jobapply.User_ID);
            SqlParameter pb = new SqlParameter();
            List<SqlParameter> inParams = new List<SqlParameter>();
            // Split on a non-null string returns at least one element, so one of the two branches
            // below is taken.
            string[] mystr = ja_ID.Split(',');
            if (mystr.Length == 1)
            {
                sql = sql + " and ja_ID=@ja_ID";
                pb = new SqlParameter("@ja_ID", ja_ID);
            }
            else if (mystr.Length > 1)
            {
                sql = sql + " and ja_ID in (" + InParameters(ja_ID, "@ja_ID", inParams) + ")";
                pb = new SqlParameter("@ja_ID",ja_ID);
            }
            List<SqlParameter> parameter = new List<SqlParameter> { pa, pb };
            parameter.AddRange(inParams);
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameter.ToArray());
            return (count) > 0;
        }
        /// <summary>
        /// 添加职位申请
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public bool Insert_JobApply(zp_JobApply jobapply)
        {
            // The apply time is stored as a yyyy-MM-dd string with no time part, while
            // Update_JobApply writes a full timestamp.
            sql = "insert into zp_JobApply (user_ID,cuser_ID,rel_ID,ja_ApplyTime) values(@user_ID,@cuser_ID,@rel_ID,@ja_ApplyTime)";
            SqlParameter[] parameter ={new SqlParameter("@user_ID", jobapply.User_ID),
								       new SqlParameter("@cuser_ID", jobapply.Cuser_ID),
                                       new SqlParameter("@rel_ID", jobapply.Rel_ID),
                                       new SqlParameter("@ja_ApplyTime", DateTime.Now.ToString("yyyy-MM-dd"))
			                         };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameter) > 0;

        }
        /// <summary>
        /// 重复投同一份简历
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public bool Update_JobApply(zp_JobApply jobapply)
        {
            // Rewrites the row found by ja_ID with the current time. A repeat submission therefore
            // moves the application to the top of the time-ordered lists.
            sql = "update zp_JobApply set user_ID=@user_ID,rel_ID=@rel_ID,ja_ApplyTime=@ja_ApplyTime where ja_ID=@ja_ID";
            SqlParameter[] parameter ={new SqlParameter("@user_ID", jobapply.User_ID),
                                       new SqlParameter("@rel_ID", jobapply.Rel_ID),
                                       new SqlParameter("@ja_ApplyTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                       new SqlParameter("@ja_ID", jobapply.Ja_ID)
			                         };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameter) > 0;
        }
        /// <summary>
        /// 判定个人是否已投递此简历
        /// </summary>
        /// <param name="jobapply"></param>
        /// <param name="tim"></param>
        /// <returns></returns>
        public int IsExistJobApply(zp_JobApply jobapply,out DateTime tim)
        {
            // Returns the ja_ID of the first matching application, or 0 when the user has not
            // applied to that posting. In that case tim is the current time, not an apply time.
            int id = 0;
            tim = DateTime.Now;
            sql = "select ja_ID,user_ID,rel_ID,ja_ApplyTime from zp_JobApply where user_ID=@user_ID and rel_ID=@rel_ID";
            SqlParameter[] parameter ={new SqlParameter("@user_ID", jobapply.User_ID),
								       new SqlParameter("@rel_ID", jobapply.Rel_ID)
                                      };
            SqlDataReader dr= SqlHelper.ExecuteReader(sql, CommandType.Text, parameter);
            if (dr.Read())
            { 
                 id=Convert.ToInt32(dr["ja_ID"].ToString());
                 // The stored value goes through a string before parsing, so the result depends on
                 // the current culture's date format.
                 tim = Convert.ToDateTime(dr["ja_ApplyTime"].ToString());
            }
            dr.Close();
            dr.Dispose();
            return id;
        }
        /// <summary>
        /// 我的职位申请数量
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string GetJobApplyCount(string UserID) {
            // Stays empty only if the reader returns no row; otherwise it carries the count as
            // text, e.g. "4".
            string num = "";
            sql = "select count(ja_ID) count from zp_JobApply where user_ID=@user_ID";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", UserID));
            if (dr.Read())
            {
                num = dr["count"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return num;
        }
        /// <summary>
        /// 个人职位申请
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobApply(string user_ID)
        {
            // Inner joins drop applications whose posting or company has no matching row. The
            // newest applications come first.
            sql = "select ja.ja_ID,ja.user_ID,com.com_ID,com.com_Name,rel.rel_ID,rel.rel_Name,ja.ja_ApplyTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobApply ja where ja.user_ID=@user_ID and ja.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by ja_ApplyTime desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            // The result table is named zp_JobApply, so callers can look it up by that name.
            sda.Fill(ds, "zp_JobApply");
            sda.Dispose();
            return ds;
        }
        /// <summary>
        /// 我的职位申请 分页
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="pageStar"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet GetJobApplyPage(string userID, string pageStar, string pageSize, out int totalCount)
        {
            //参数
            IDataParameter[] paraIn = new IDataParameter[]
			{
				new SqlParameter("@strFields", SqlDbType.VarChar),
                new SqlParameter("@strTableName", SqlDbType.VarChar),
                new SqlParameter("@strWhere", SqlDbType.VarChar),
				new SqlParameter("@strOrderBy", SqlDbType.VarChar),
				new SqlParameter("@PageSize", SqlDbType.Int),
				new SqlParameter("@CurrentPage", SqlDbType.Int),
				new SqlParameter("@PageCount", SqlDbType.Int),
				new SqlParameter("@RecordCount", SqlDbType.Int)
			};

            // Fields, tables, filter and order are passed as SQL text fragments for the procedure
            // to assemble into its query.
            paraIn[0].Value = "ja.ja_ID,ja.user_ID,com.com_ID,com.com_Name,rel.rel_ID,rel.rel_Name,ja.ja_ApplyTime,rel.rel_EndTime";
            paraIn[1].Value = "zp_Company com inner join zp_ReleaseJob rel on com.com_ID=rel.com_ID inner join zp_JobApply ja on ja.rel_ID=rel.rel_ID  ";
            // Single quotes in userID are doubled so the value stays inside the literal, e.g. a'b
            // becomes 'a''b'. A null userID becomes an empty id.
            paraIn[2].Value = " ja.user_ID='" + (userID ?? "").Replace("'", "''") + "'";
            paraIn[3].Value = " ja.ja_ApplyTime desc";
            // pageSize and pageStar are strings bound to Int parameters, so non-numeric text fails
            // when the command runs.
            paraIn[4].Value = pageSize;
            paraIn[5].Value = pageStar;
            paraIn[6].Value = 0;
            // PageCount and RecordCount are outputs filled by the procedure; only RecordCount is
            // read back.
            paraIn[6].Direction = ParameterDirection.Output;
            paraIn[7].Value = 0;
            paraIn[7].Direction = ParameterDirection.Output;  
            DataSet ds  = SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), paraIn);
            // Output values exist only after the procedure has run, so this read must follow
            // RunProcedure.
            totalCount=int.Parse(paraIn[7].Value.ToString());
           
            return ds;
        }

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
