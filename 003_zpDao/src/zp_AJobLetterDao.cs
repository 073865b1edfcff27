/*
 * Reads and deletes rows of zp_JobLetter. GetJobLetter returns all letters of one user_ID as a
 * DataSet table named zp_JobLetter, GetJobLetterByID maps one letter onto a model, and
 * Delete_JobLetter removes several letters given as a comma-separated ID list in a single
 * statement.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Job.DBUtility;
namespace zp_Dao
    {
        /// <summary>
        /// 应聘简历信件库
        /// </summary>
    public class zp_AJobLetterDao
    {	
        private string sql="";
        private string con= GetConnectionStringDao.GetConn();
        /// <summary>
        /// 获取指定人的应聘信件
        /// </summary>
        /// <param name="user_ID">会员ID</param>
        /// <returns>返回查询结果集</returns>
        public DataSet GetJobLetter(string user_ID)
        {
            // The filled table is named zp_JobLetter in the DataSet, so callers can reach it by
            // that name as well as by index 0.
            SqlDataAdapter sda=new SqlDataAdapter("select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where user_ID=@user_ID",con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID",user_ID);
            DataSet ds=new DataSet();
            sda.Fill(ds,"zp_JobLetter");
            sda.Dispose();
            return ds; 
        }
         /// <summary>
        /// 根据信件ID得到某个信件的详细内容。
        /// </summary>
        /// <param name="id">信件的id</param>
        /// <returns>信件的对象</returns>
        public zp_Model.zp_JobLetter GetJobLetterByID(string id)
        {
            sql="select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where jl_ID=@jl_ID";
            SqlParameter[] parameters={
                                          new SqlParameter("@jl_ID",id)                                      
                                      };
            SqlDataReader dr=SqlHelper.ExecuteReader(sql,CommandType.Text,parameters);
            // When no row matches, the model comes back with its default field values rather than
            // null.
            zp_Model.zp_JobLetter model=new zp_Model.zp_JobLetter();
            if(dr!=null&&dr.HasRows)
            {
                dr.Read();
                // SqlDataReader looks up column names case-insensitively when there is no exact
                // match, so "Jl_ID" finds the jl_ID column.
                model.Jl_ID = Convert.ToInt32(dr["Jl_ID"].ToString());
                model.User_ID = Convert.ToInt32(dr["User_ID"].ToString());
                model.Jl_Title = dr["Jl_Title"].ToString();
                model.Jl_Content = dr["Jl_Content"].ToString();
                // Jl_Time is kept as the text form of the column value, not parsed.
                model.Jl_Time = dr["Jl_Time"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return model;

        }

        /// <summary>
        /// 删除应聘信件
        /// </summary>
        /// <param name="jl_ID">以逗号分隔的信件ID</param>
        /// <returns>是否删除成功</returns>
        public bool Delete_JobLetter(string jl_ID)
        {
            // Example: "4, 9" becomes @jl_ID0 = "4" and @jl_ID1 = "9" in "delete from zp_JobLetter
            // where jl_ID in (@jl_ID0,@jl_ID1)"; the method returns true when the count returned
            // for the delete is above zero.
            int i = 0;
            string[] ids = jl_ID.Split(',');
            string[] names = new string[ids.Length];
            SqlParameter[] parameters = new SqlParameter[ids.Length];
            for (int n = 0; n < ids.Length; n++)
            {
                names[n] = "@jl_ID" + n;
                parameters[n] = new SqlParameter(names[n], ids[n].Trim());
            }
            sql = "delete from zp_JobLetter where jl_ID in (" + string.Join(",", names) + ")";
            i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
            return i > 0;
        }
    }

}
