/*
 * Reads and writes rows of the zp_JobLetter table, the letters that belong to a user_ID.
 * Single-row reads and all writes go through SqlHelper with parameters. The per-user list uses a
 * SqlDataAdapter on the stored connection string. Reading, updating and deleting one letter match
 * both jl_ID and user_ID, so a row is hit only when both agree, while GetJobLetterByJLID matches
 * jl_ID alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Job.DBUtility;
using zp_Model;

namespace zp_Dao
{
    public class zp_JobLetterDao
    {
        /// <summary>
        /// Each method overwrites this shared field with its own statement text.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Read once when the object is built, and used only by GetJobLetter.
        /// </summary>
        string con = GetConnectionStringDao.GetConn();

        //查询求职信
        public DataSet GetJobLetter(string user_ID)
        {
            // Returns every letter for the user, with no ordering given.
            SqlDataAdapter sda = new SqlDataAdapter("select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where user_ID=@user_ID", con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            // The table in the returned DataSet is named "zp_JobLetter", so callers can look it up
            // by that name.
            sda.Fill(ds, "zp_JobLetter");
            sda.Dispose();
            return ds;
        }

        //添加求职信
        public bool Insert_JobLetter(zp_JobLetter jobletter)
        {
            int i = 0;
            sql = "insert into zp_JobLetter(user_ID,jl_Title,jl_Content,jl_Time) values(@user_ID,@jl_Title,@jl_Content,@jl_Time)";
            SqlParameter[] paras = new SqlParameter[]
            {
                new SqlParameter("@user_ID",jobletter.User_ID),
                new SqlParameter("@jl_Title",jobletter.Jl_Title),
                new SqlParameter("@jl_Content",jobletter.Jl_Content),
                new SqlParameter("@jl_Time",jobletter.Jl_Time)
            };
            // True when at least one row was inserted.
            i = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras));
            return (i > 0);
        }

        public string Insert_JobLetter1(zp_JobLetter jobletter)
        {
            // @@IDENTITY gives the last identity value made in this session in any scope, so the
            // id is sent back as a string.
            sql = "insert into zp_JobLetter(user_ID,jl_Title,jl_Content,jl_Time) values(@user_ID,@jl_Title,@jl_Content,@jl_Time) select @@IDENTITY AS jl_id";
            SqlParameter[] paras = new SqlParameter[]
            {
                new SqlParameter("@user_ID",jobletter.User_ID),
                new SqlParameter("@jl_Title",jobletter.Jl_Title),
                new SqlParameter("@jl_Content",jobletter.Jl_Content),
                new SqlParameter("@jl_Time",jobletter.Jl_Time)
            };
            object obj = SqlHelper.ExecuteScalar(sql, CommandType.Text, paras);
            if (obj == null)
            {
                // A null scalar becomes "0", which callers can check for failure.
                return "0";
            }
            else
                return obj.ToString();
        }

        //修改求职信
        public zp_JobLetter GetJobLetterByID(zp_JobLetter jobletter)
        {
            // A row is found only when both the letter id and the owner match.
            sql = "select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where jl_ID=@jl_ID and user_ID=@user_ID";
            SqlParameter[] paras = new SqlParameter[]
            {
                new SqlParameter("@jl_ID",jobletter.Jl_ID),
                new SqlParameter("@user_ID",jobletter.User_ID)
            };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, paras);
            // When no row matches, a new empty object is returned instead of null, so callers have
            // to check its fields.
            zp_JobLetter jl = new zp_JobLetter();
            if (dr != null && dr.HasRows)
            {
                dr.Read();
                // The SQL columns are lower-case; SqlDataReader first matches names exactly and
                // then falls back to a case-insensitive match, so these indexers still find them.
                jl.Jl_ID = Convert.ToInt32(dr["Jl_ID"].ToString());
                jl.User_ID = Convert.ToInt32(dr["User_ID"].ToString());
                jl.Jl_Title = dr["Jl_Title"].ToString();
                jl.Jl_Content = dr["Jl_Content"].ToString();
                jl.Jl_Time = dr["Jl_Time"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return jl;
        }

        //更新求职信
        public bool Update_JobLetter(zp_JobLetter jobletter)
        {
            int i = 0;
            // Only the title and content change; jl_Time keeps the value it had when the letter
            // was inserted.
            sql = "update zp_JobLetter set jl_Title=@jl_Title,jl_Content=@jl_Content where user_ID=@user_ID and jl_ID=@jl_ID";
            SqlParameter[] paras = new SqlParameter[]
            {
                new SqlParameter("@jl_Title",jobletter.Jl_Title),
                new SqlParameter("@jl_Content",jobletter.Jl_Content),
                new SqlParameter("@user_ID",jobletter.User_ID),
                new SqlParameter("@jl_ID",jobletter.Jl_ID)
            };
            i = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras));
            return (i > 0);
        }

        //删除求职信
        public bool Delete_JobLetter(zp_JobLetter jobletter)
        {
            int i = 0;
            // Removes the letter only when it belongs to the given user; the result is true when a
            // row was deleted.
            sql = "delete from zp_JobLetter where jl_ID=@jl_ID and user_ID=@user_ID";
            SqlParameter[] paras = new SqlParameter[]
            { 
                new SqlParameter("@jl_ID",jobletter.Jl_ID),
                new SqlParameter("@user_ID",jobletter.User_ID)
            };
            i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
            return (i > 0);
        }

        //通过Jl_ID查询求职信
        public zp_JobLetter GetJobLetterByJLID(string id)
        {
            // There is no user_ID check here, so any letter can be read by its id; the id is
            // passed as a string parameter.
            sql = "select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where jl_ID=@jl_ID ";
            SqlParameter[] paras = new SqlParameter[]
            { 
                new SqlParameter("@jl_ID",id)
            };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, paras);
            zp_JobLetter jl = new zp_JobLetter();
            if (dr != null && dr.HasRows)
            {
                dr.Read();
                jl.Jl_ID = Convert.ToInt32(dr["Jl_ID"].ToString());
                jl.User_ID = Convert.ToInt32(dr["User_ID"].ToString());
                jl.Jl_Title = dr["Jl_Title"].ToString();
                jl.Jl_Content = dr["Jl_Content"].ToString();
                jl.Jl_Time = dr["Jl_Time"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return jl;
        }

    }
}
