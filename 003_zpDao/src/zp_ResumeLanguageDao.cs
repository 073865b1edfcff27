/*
 * Keeps a resume's language entries in zp_ResumeLanguage, each pairing a language id (lan_ID) with
 * a level stored in qua_ID, using parameterised SQL through SqlHelper. As with education entries,
 * every write first calls ResEditTime to stamp the owning resume's res_EditTime. Res_ID must
 * therefore be set on the entity for inserts, updates and deletes alike. Reads give the newest
 * rl_ID of a resume, a DataSet joined with language and level names, or one entity looked up by
 * rl_ID.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Job.DBUtility;
using zp_Model;

namespace zp_Dao
{
    public class zp_ResumeLanguageDao
    {
        /// <summary>
        /// Assigned anew by each method before use.
        /// </summary>
        private string sql = "";

        /// <summary>
        /// Used only by the data adapter in GetResLanByResID.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 新增简历语言
        /// </summary>
        /// <param name="resLanguage"></param>
        /// <returns></returns>
        public bool Insert_ResumeLanguage(zp_ResumeLanguage resLanguage)
        {
            int count = 0;

            sql = "insert into zp_ResumeLanguage(user_ID,res_ID,lan_ID,qua_ID) values(@user_ID,@res_ID,@lan_ID,@qua_ID)";
            SqlParameter[] parameters = {
					new SqlParameter("@user_ID", resLanguage.User_ID),
					new SqlParameter("@res_ID", resLanguage.Res_ID),
                    new SqlParameter("@lan_ID",resLanguage.Lan_ID),
                    new SqlParameter("@qua_ID",resLanguage.Qua_ID)
                    
					};//操作参数集合                
            // The resume is stamped before the insert, so its edit time changes even when the
            // insert adds nothing or throws.
            ResEditTime(resLanguage);
            
            count = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameters));

            return count > 0;
        }


        /// <summary>
        /// 新增简历语言
        /// </summary>
        /// <param name="resLanguage"></param>
        /// <returns></returns>
        public string Insert_ResumeLanguage1(zp_ResumeLanguage resLanguage)
        {
            // The insert is followed by select @@IDENTITY in one batch, so the scalar result is
            // the new rl_ID, and a null result comes back as "0".
            sql = "insert into zp_ResumeLanguage(user_ID,res_ID,lan_ID,qua_ID) values(@user_ID,@res_ID,@lan_ID,@qua_ID) select @@IDENTITY AS rl_id";

            SqlParameter[] parameters = {
					new SqlParameter("@user_ID", resLanguage.User_ID),
					new SqlParameter("@res_ID", resLanguage.Res_ID),
                    new SqlParameter("@lan_ID",resLanguage.Lan_ID),
                    new SqlParameter("@qua_ID",resLanguage.Qua_ID)
                    
					};//操作参数集合

            ResEditTime(resLanguage);

            Object count = SqlHelper.ExecuteScalar(sql, CommandType.Text, parameters);
            if (count == null)
            {
                return "0";
            }
            else
            {
                return count.ToString();
            }

        }



        /// <summary>
        /// 查询简历语言会话
        /// </summary>
        /// <param name="resLanguage"></param>
        /// <returns></returns>
        public string Select_ResumeLanguageID(zp_ResumeLanguage resLanguage)
        {
            string resList = "";

            // Highest rl_ID for the resume, or the empty string when it has none; with ids 3 and 7
            // the result is "7".
            sql = "select top 1 rl_ID from zp_ResumeLanguage where res_ID=@res_ID order by rl_ID desc";    
            SqlParameter[] parameters = {
					new SqlParameter("@res_ID", resLanguage.Res_ID)};

            SqlDataReader rdr = SqlHelper.ExecuteReader(sql, CommandType.Text, parameters);
            if (rdr.Read())
            {
                resList = rdr["rl_ID"].ToString();
            }
            rdr.Close();
            rdr.Dispose();

            return resList;
        }



        /// <summary>
        /// 根据简历ID取得语言简历
        /// </summary>
        ///<param name="resumeID">简历ID</param>
        /// <returns></returns>    
        public DataSet GetResLanByResID(string resumeID)
        {
            // qua_ID is matched against zp_LanguageQualification.lq_ID, which supplies lq_Name as
            // the level. The inner joins drop entries without a matching language or level. Rows
            // are sorted by lan_ID descending into a table named zp_ResumeLanguage.
            SqlDataAdapter myCommand = new SqlDataAdapter("select la.lan_ID,la.lan_Name,laq.lq_Name,laq.lq_ID,rla.rl_ID,rla.res_ID from zp_ResumeLanguage rla ,zp_Language la,zp_LanguageQualification laq where la.lan_ID=rla.lan_ID and laq.lq_ID=rla.qua_ID and res_ID=@resumeID order by la.lan_ID desc", con);
            myCommand.SelectCommand.Parameters.AddWithValue("@resumeID", resumeID);
            DataSet ds = new DataSet();
            myCommand.Fill(ds, "zp_ResumeLanguage");
            myCommand.Dispose();
            return ds;
        }



        /// <summary>
        /// 修改简历语言
        /// </summary>
        /// <param name="resLanguage"></param>
        /// <returns></returns>
        public bool Update_ResumeLanguage(zp_ResumeLanguage resLanguage)
        {
            int count = 0;

            // Unlike the education update, res_ID is rewritten here too, so a changed Res_ID moves
            // the entry to another resume, and ResEditTime stamps only that new resume.
            sql = "update zp_ResumeLanguage set res_ID=@res_ID,lan_ID=@lan_ID,qua_ID=@qua_ID where rl_ID=@rl_ID";

            SqlParameter[] parameters = {
					new SqlParameter("@res_ID", resLanguage.Res_ID),
                    new SqlParameter("@lan_ID",resLanguage.Lan_ID),
                    new SqlParameter("@qua_ID",resLanguage.Qua_ID),
                    new SqlParameter("@rl_ID",resLanguage.Rl_ID)};//操作参数集合

            ResEditTime(resLanguage);

            count = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameters));

            return count > 0;
        }

        /// <summary>
        /// 根据简历语言ID获得简历语言实体
        /// </summary>
        /// <param name="rl_ID"></param>
        /// <returns></returns>
        public zp_ResumeLanguage GetResLanByRLID(string rl_ID)
        {
            sql = "select rl_ID,res_ID,lan_ID,qua_ID from zp_ResumeLanguage where rl_ID=@rl_ID";
            SqlParameter parameter = new SqlParameter("@rl_ID", rl_ID);

            SqlDataReader Rdr =SqlHelper.ExecuteReader(sql, CommandType.Text, parameter);
            // Stays null when no row has this rl_ID; User_ID is never read.
            zp_ResumeLanguage resLanguage = null;

            if (Rdr != null && Rdr.HasRows)
            {
                Rdr.Read();

                resLanguage = new zp_ResumeLanguage();
                // Each column is parsed from its text form, so an empty or non-numeric value makes
                // Convert.ToInt32 throw.
                resLanguage.Rl_ID = Convert.ToInt32(Rdr["rl_ID"].ToString());
                resLanguage.Res_ID = Convert.ToInt32(Rdr["res_ID"].ToString());
                resLanguage.Lan_ID = Convert.ToInt32(Rdr["lan_ID"].ToString());
                resLanguage.Qua_ID = Convert.ToInt32(Rdr["qua_ID"].ToString());        
            }

            Rdr.Close();
            Rdr.Dispose();

            return resLanguage;
        
        }



        /// <summary>
        /// 删除简历语言
        /// </summary>
        /// <param name="resLanguage"></param>
        /// <returns></returns>
        public bool Delete_ResumeLanguage(zp_ResumeLanguage resLanguage)
        {
            int count = 0;

            sql = "delete from zp_ResumeLanguage where rl_ID=@rl_ID";

            // Stamps the resume before deleting and reads Res_ID to do so, so callers must set
            // Res_ID alongside Rl_ID.
            ResEditTime(resLanguage);

            SqlParameter parameter = new SqlParameter("@rl_ID", resLanguage.Rl_ID);
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameter);

            return count > 0;
        }

        /// <summary>
        /// 修改简历编辑时间
        /// </summary>
        /// <param name="resLanguage"></param>
        private static void ResEditTime(zp_ResumeLanguage resLanguage)
        {
            // Writes the local time as yyyy-MM-dd HH:mm:ss text. The row count is discarded, so an
            // unknown Res_ID just updates nothing.
            string sql2 = "update zp_Resume set res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] parameters ={
										   new SqlParameter("@res_ID",resLanguage.Res_ID),
                                           new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
				};
            SqlHelper.ExecuteNonQuery(sql2, CommandType.Text, parameters);
        }
    }
}
