/*
 * Stores the job-experience entries of a resume in zp_ResumeJobExperience. Entries are inserted
 * either with a success flag or with the new identity returned. They are read back one at a time
 * or as a joined list per resume, and updated or deleted by exp_ID. Update and delete first call
 * ResEditTime, which stamps the owning zp_Resume row's res_EditTime with the current time, so
 * editing an entry also marks its resume as changed.
 */
namespace zp_Dao
{
    using Job.DBUtility;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using zp_Model;

    public class zp_ResumeJobExperienceDao
    {
        /// <summary>
        /// Only the adapter in GetResJobExpByResID opens on this string; the SqlHelper calls do not
        /// take it.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();
        /// <summary>
        /// Every method that uses this overwrites it first, so it carries no state between calls.
        /// </summary>
        private string sql = "";
        public bool  Insert_JobExperience(zp_ResumeJobExperience resJobExp)
        {
            int num = 0;
            // The thirteen values are bound by parameter name, so the array order does not have to
            // follow the column list.
            this.sql = "insert into zp_ResumeJobExperience(user_ID,res_ID,exp_BeginTime,exp_EndTime,exp_CompanyName,trade_ID,pro_ID,size_ID,exp_CompanyAddress,exp_Part,exp_Job,exp_Des,exp_Reason) values(@user_ID,@res_ID,@exp_BeginTime,@exp_EndTime,@exp_CompanyName,@trade_ID,@pro_ID,@size_ID,@exp_CompanyAddress,@exp_Part,@exp_Job,@exp_Des,@exp_Reason)";
            SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@user_ID", resJobExp.User_ID), new SqlParameter("@res_ID", resJobExp.Res_ID), new SqlParameter("@exp_BeginTime", resJobExp.Exp_BeginTime), new SqlParameter("@exp_EndTime", resJobExp.Exp_EndTime), new SqlParameter("@exp_CompanyName", resJobExp.Exp_CompanyName), new SqlParameter("@trade_ID", resJobExp.Trade_ID), new SqlParameter("@pro_ID", resJobExp.Pro_ID), new SqlParameter("@size_ID", resJobExp.Size_ID), new SqlParameter("@exp_CompanyAddress", resJobExp.Exp_CompanyAddress), new SqlParameter("@exp_Part", resJobExp.Exp_Part), new SqlParameter("@exp_Job", resJobExp.Exp_Job), new SqlParameter("@exp_Des", resJobExp.Exp_Des), new SqlParameter("@exp_Reason", resJobExp.Exp_Reason) };
            // A single-row insert reports one affected row, so true means the row was written.
            num = Convert.ToInt32(SqlHelper.ExecuteNonQuery(this.sql, CommandType.Text, commandParameters));
            return (num > 0);
        }
        public string Insert_JobExperience1(zp_ResumeJobExperience resJobExp)
        {
            // Both statements run as one batch. The insert yields no result set, so ExecuteScalar
            // returns the first cell of the select, the new identity aliased w_id.
            this.sql = "insert into zp_ResumeJobExperience(user_ID,res_ID,exp_BeginTime,exp_EndTime,exp_CompanyName,trade_ID,pro_ID,size_ID,exp_CompanyAddress,exp_Part,exp_Job,exp_Des,exp_Reason) values(@user_ID,@res_ID,@exp_BeginTime,@exp_EndTime,@exp_CompanyName,@trade_ID,@pro_ID,@size_ID,@exp_CompanyAddress,@exp_Part,@exp_Job,@exp_Des,@exp_Reason) select @@IDENTITY AS w_id";
            SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@user_ID", resJobExp.User_ID), new SqlParameter("@res_ID", resJobExp.Res_ID), new SqlParameter("@exp_BeginTime", resJobExp.Exp_BeginTime), new SqlParameter("@exp_EndTime", resJobExp.Exp_EndTime), new SqlParameter("@exp_CompanyName", resJobExp.Exp_CompanyName), new SqlParameter("@trade_ID", resJobExp.Trade_ID), new SqlParameter("@pro_ID", resJobExp.Pro_ID), new SqlParameter("@size_ID", resJobExp.Size_ID), new SqlParameter("@exp_CompanyAddress", resJobExp.Exp_CompanyAddress), new SqlParameter("@exp_Part", resJobExp.Exp_Part), new SqlParameter("@exp_Job", resJobExp.Exp_Job), new SqlParameter("@exp_Des", resJobExp.Exp_Des), new SqlParameter("@exp_Reason", resJobExp.Exp_Reason) };
            object obj2 = SqlHelper.ExecuteScalar(this.sql, CommandType.Text, commandParameters);
            // A null result is turned into "0", so callers always get a string; otherwise the
            // identity arrives as text such as "15".
            if (obj2 == null)
            {
                return "0";
            }
            return obj2.ToString();
        }

        public string Select_ResExperienceID(zp_ResumeJobExperience resJobExp)
        {
            string str = "";
            // Takes the largest exp_ID for the resume as its latest entry. Only Res_ID of the
            // argument is read, and the result is an empty string when the resume has no entries.
            this.sql = "select top 1 exp_ID from zp_ResumeJobExperience where res_ID=@res_ID order by exp_ID desc";
            string cmdText = this.sql;
            SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@res_ID", resJobExp.Res_ID) };
            // At most one row is read; the Close and Dispose below release the reader.
            SqlDataReader reader = SqlHelper.ExecuteReader(cmdText, CommandType.Text, commandParameters);
            if (reader.Read())
            {
                str = reader["exp_ID"].ToString();
            }
            reader.Close();
            reader.Dispose();
            return str;
        }
        public DataSet GetResJobExpByResID(string resumeID)
        {
            // The inner joins drop entries whose trade_ID, Pro_ID or size_ID has no match in its
            // lookup table; the highest exp_ID comes first.
            SqlDataAdapter Da = new SqlDataAdapter("select exp_ID,res_ID,exp_BeginTime,exp_EndTime,exp_CompanyName,t.trade_ID,t.trade_Name,p.pro_ID,p.pro_Name,s.size_ID,s.size_Name,exp_CompanyAddress,exp_Part,exp_Job,exp_Des,exp_Reason  from zp_ResumeJobExperience,zp_Trade t,zp_CompanyPorperty p,zp_CompanySize s where res_ID=@res_ID and t.trade_ID=zp_ResumeJobExperience.trade_ID and p.pro_ID=zp_ResumeJobExperience.Pro_ID and s.size_ID=zp_ResumeJobExperience.size_ID order by exp_ID desc", this.con);
            // AddWithValue infers the parameter type from the string it is given.
            Da.SelectCommand.Parameters.AddWithValue("@res_ID", resumeID);
            DataSet ds = new DataSet();
            Da.Fill(ds, "zp_ResumeJobExperience");
            Da.Dispose();
            return ds;
        }
        public zp_ResumeJobExperience GetResJobExpByExpID(string exp_ID)
        {
            // Neither exp_ID nor user_ID is selected, so the returned object carries neither. A
            // caller must set Exp_ID itself before passing the object to Update_JobExperience or
            // Delete_JobExperience.
            this.sql = "select res_ID,exp_BeginTime,exp_EndTime,exp_CompanyName,trade_ID,pro_ID,size_ID,exp_CompanyAddress,exp_Part,exp_Job,exp_Des,exp_Reason  from zp_ResumeJobExperience where exp_ID=@exp_ID";
            string cmdText = this.sql;
            SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@exp_ID", exp_ID) };
            SqlDataReader reader = SqlHelper.ExecuteReader(cmdText, CommandType.Text, commandParameters);
            zp_ResumeJobExperience experience = null;
            // With no matching row, experience stays null and that is what the caller receives.
            if ((reader != null) && reader.HasRows)
            {
                reader.Read();
                experience = new zp_ResumeJobExperience();
                // Convert.ToInt32 throws on the empty text of a null value, so res_ID, trade_ID,
                // pro_ID and size_ID must all be non-null for the row to load.
                experience.Res_ID = Convert.ToInt32(reader["res_ID"].ToString());
                experience.Exp_BeginTime = reader["exp_BeginTime"].ToString();
                experience.Exp_EndTime = reader["exp_EndTime"].ToString();
                experience.Exp_CompanyName = reader["exp_CompanyName"].ToString();
                experience.Trade_ID = Convert.ToInt32(reader["trade_ID"].ToString());
                experience.Pro_ID = Convert.ToInt32(reader["pro_ID"].ToString());
                experience.Size_ID = Convert.ToInt32(reader["size_ID"].ToString());
                experience.Exp_CompanyAddress = reader["exp_CompanyAddress"].ToString();
                experience.Exp_Part = reader["exp_Part"].ToString();
                experience.Exp_Job = reader["exp_Job"].ToString();
                experience.Exp_Des = reader["exp_Des"].ToString();
                experience.Exp_Reason = reader["exp_Reason"].ToString();
            }
            reader.Close();
            reader.Dispose();
            return experience;
        }
        public bool Update_JobExperience(zp_ResumeJobExperience exp)
        {
            int num = 0;
            // user_ID is not in the set list, so an entry's owner never changes here, while res_ID
            // is rewritten from the model.
            this.sql = "update zp_ResumeJobExperience set res_ID=@res_ID,exp_BeginTime=@exp_BeginTime,exp_EndTime=@exp_EndTime,exp_CompanyName=@exp_CompanyName,trade_ID=@trade_ID,pro_ID=@pro_ID,size_ID=@size_ID,exp_CompanyAddress=@exp_CompanyAddress,exp_Part=@exp_Part,exp_Job=@exp_Job,exp_Des=@exp_Des,exp_Reason=@exp_Reason where exp_ID=@exp_ID";
            SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@res_ID", exp.Res_ID), new SqlParameter("@exp_BeginTime", exp.Exp_BeginTime), new SqlParameter("@exp_EndTime", exp.Exp_EndTime), new SqlParameter("@exp_CompanyName", exp.Exp_CompanyName), new SqlParameter("@trade_ID", exp.Trade_ID), new SqlParameter("@pro_ID", exp.Pro_ID), new SqlParameter("@size_ID", exp.Size_ID), new SqlParameter("@exp_CompanyAddress", exp.Exp_CompanyAddress), new SqlParameter("@exp_Part", exp.Exp_Part), new SqlParameter("@exp_Job", exp.Exp_Job), new SqlParameter("@exp_Des", exp.Exp_Des), new SqlParameter("@exp_Reason", exp.Exp_Reason), new SqlParameter("@exp_ID", exp.Exp_ID) };
            // The resume's edit time is stamped before the update runs, and it is stamped even if
            // the update matches no row.
            ResEditTime(exp);
            num = Convert.ToInt32(SqlHelper.ExecuteNonQuery(this.sql, CommandType.Text, commandParameters));
            return (num > 0);
        }
        public bool Delete_JobExperience(zp_ResumeJobExperience resjobexp)
        {
            int num = 0;
            this.sql = "delete from zp_ResumeJobExperience where exp_ID=@exp_ID";
            // The same order as Update: the stamp comes first and uses Res_ID, so the argument
            // must carry both Exp_ID and Res_ID.
            ResEditTime(resjobexp);
            string cmdText = this.sql;
            SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@exp_ID", resjobexp.Exp_ID) };
            num = SqlHelper.ExecuteNonQuery(cmdText, CommandType.Text, commandParameters);
            return (num > 0);
        }
        private static void ResEditTime(zp_ResumeJobExperience exp)
        {
            // The time is stored as text in 24-hour form, so five past two in the afternoon is
            // written 14:05:00. The affected count is ignored, so a res_ID with no resume row goes
            // unnoticed.
            string cmdText = "update zp_Resume set res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@res_ID", exp.Res_ID), new SqlParameter("@res_EditTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) };
            SqlHelper.ExecuteNonQuery(cmdText, CommandType.Text, commandParameters);
        }
        
    }
}
