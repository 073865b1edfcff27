/*
 * Stores and reads a resume's education entries in the zp_Education table, using parameterised SQL
 * through SqlHelper. Every insert, update and delete first calls ResEditTime, which sets the
 * owning zp_Resume row's res_EditTime to the current local time. Because of this, the entity
 * passed in must carry Res_ID even when Edu_ID alone identifies the row. The two inserts differ
 * only in what they return: a success flag, or the new identity as text. Reads return a joined
 * DataSet for a whole resume, or a single zp_Education built from one row, or null.
 */
using System;
using System.Linq;
using zp_Model;
using System.Data.SqlClient;
using Job.DBUtility;
using System.Data;

namespace zp_Dao
{
    public class zp_EducationDao
    {
        /// <summary>
        /// Command text shared by the methods; each method assigns it before use, so nothing
        /// carries over from an earlier call.
        /// </summary>
        private string sql = "";

        /// <summary>
        /// Connection string, used only by the data adapter in GetEducationByResID; the other
        /// methods leave the connection to SqlHelper.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 新增简历教育历程
        /// </summary>
        /// <param name="edu"></param>
        /// <returns></returns>
        public bool Insert_Education(zp_Education edu)
        {
            int count = 0;

            sql = "insert into zp_Education(user_ID,res_ID,edu_BeginTime,edu_EndTime,edu_School,edu_SchoolAddress,pro_ID,edu_ProName,qua_ID,edu_ProRemark) values(@user_ID,@res_ID,@edu_BeginTime,@edu_EndTime,@edu_School,@edu_SchoolAddress,@pro_ID,@edu_ProName,@qua_ID,@edu_ProRemark)";
            SqlParameter[] parameters = {
					new SqlParameter("@user_ID", edu.User_ID),
					new SqlParameter("@res_ID", edu.Res_ID),
                    new SqlParameter("@edu_BeginTime",edu.Edu_BeginTime),
                    new SqlParameter("@edu_EndTime",edu.Edu_EndTime),
                    new SqlParameter("@edu_School",edu.Edu_School),
                    new SqlParameter("@edu_SchoolAddress",edu.Edu_SchoolAddress),
                    new SqlParameter("@pro_ID",edu.Pro_ID),
                    new SqlParameter("@edu_ProName",edu.Edu_ProName),
                    new SqlParameter("@qua_ID",edu.Qua_ID),
                    new SqlParameter("@edu_ProRemark",edu.Edu_ProRemark)
                    
					};//操作参数集合 
            // The resume's edit time is stamped before the insert runs, so it changes even if the
            // insert below adds no row or throws.
            ResEditTime(edu);
            count = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameters));

            // Reports success only when at least one row was affected.
            return count > 0;
        }




        /// <summary>
        /// 新增简历教育历程
        /// </summary>
        /// <param name="edu"></param>
        /// <returns></returns>
        public string Insert_Education1(zp_Education edu)
        {
            // The trailing select returns @@IDENTITY in the same batch, so the scalar result is
            // the edu_ID that this insert just generated.
            sql = "insert into zp_Education(user_ID,res_ID,edu_BeginTime,edu_EndTime,edu_School,edu_SchoolAddress,pro_ID,edu_ProName,qua_ID,edu_ProRemark) values(@user_ID,@res_ID,@edu_BeginTime,@edu_EndTime,@edu_School,@edu_SchoolAddress,@pro_ID,@edu_ProName,@qua_ID,@edu_ProRemark) select @@IDENTITY AS edu_id";

            SqlParameter[] parameters = {
					new SqlParameter("@user_ID", edu.User_ID),
					new SqlParameter("@res_ID", edu.Res_ID),
                    new SqlParameter("@edu_BeginTime",edu.Edu_BeginTime),
                    new SqlParameter("@edu_EndTime",edu.Edu_EndTime),
                    new SqlParameter("@edu_School",edu.Edu_School),
                    new SqlParameter("@edu_SchoolAddress",edu.Edu_SchoolAddress),
                    new SqlParameter("@pro_ID",edu.Pro_ID),
                    new SqlParameter("@edu_ProName",edu.Edu_ProName),
                    new SqlParameter("@qua_ID",edu.Qua_ID),
                    new SqlParameter("@edu_ProRemark",edu.Edu_ProRemark)
                    
					};//操作参数集合 

            ResEditTime(edu);

            Object count = SqlHelper.ExecuteScalar(sql, CommandType.Text, parameters);
            // A null scalar result becomes "0"; otherwise the identity is returned as text, so an
            // identity of 42 becomes "42".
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
        /// 修改简历教育历程
        /// </summary>
        /// <param name="edu"></param>
        /// <returns></returns>
        public bool Update_Education(zp_Education edu)
        {
            int count = 0;

            // Only the detail columns change: user_ID and res_ID keep their stored values, and
            // edu_ID picks the row.
            sql = "update zp_Education set edu_BeginTime=@edu_BeginTime,edu_EndTime=@edu_EndTime,edu_School=@edu_School,edu_SchoolAddress=@edu_SchoolAddress,pro_ID=@pro_ID,edu_ProName=@edu_ProName,qua_ID=@qua_ID,edu_ProRemark=@edu_ProRemark where edu_ID=@edu_ID";
            SqlParameter[] parameters = {				
                    new SqlParameter("@edu_BeginTime",edu.Edu_BeginTime),
                    new SqlParameter("@edu_EndTime",edu.Edu_EndTime),
                    new SqlParameter("@edu_School",edu.Edu_School),
                    new SqlParameter("@edu_SchoolAddress",edu.Edu_SchoolAddress),
                    new SqlParameter("@pro_ID",edu.Pro_ID),
                    new SqlParameter("@edu_ProName",edu.Edu_ProName),
                    new SqlParameter("@qua_ID",edu.Qua_ID),
                    new SqlParameter("@edu_ProRemark",edu.Edu_ProRemark),
                    new SqlParameter("@edu_ID",edu.Edu_ID)                   
					};//操作参数集合 

            // Reads edu.Res_ID, which this update never writes, so the caller must fill it in for
            // the right resume to be stamped.
            ResEditTime(edu);
            count = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameters));

            return count > 0;
        }

        /// <summary>
        /// 修改简历编辑时间
        /// </summary>
        /// <param name="edu"></param>
        private static void ResEditTime(zp_Education edu)
        {
            // The timestamp is sent as text in the form yyyy-MM-dd HH:mm:ss from the local clock.
            // The affected-row count is ignored, so a Res_ID with no matching resume simply
            // updates nothing.
            string sql2 = "update zp_Resume set res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] parameters ={
										   new SqlParameter("@res_ID",edu.Res_ID),
                                           new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
				};
            SqlHelper.ExecuteNonQuery(sql2, CommandType.Text, parameters);
        }



        /// <summary>
        /// 删除简历教育历程
        /// </summary>
        /// <param name="edu"></param>
        /// <returns></returns>
        public bool Delete_Education(zp_Education edu)
        {
            int count = 0;

            sql = "delete from zp_Education where edu_ID=@edu_ID";

            // Stamping happens before the delete and is keyed on Res_ID, so callers must set
            // Res_ID as well as Edu_ID.
            ResEditTime(edu);
            SqlParameter parameter = new SqlParameter("@edu_ID", edu.Edu_ID);
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameter);

            return count > 0;
        }




        /// <summary>
        /// 查询简历教育历程会话
        /// </summary>
        /// <param name="edu"></param>
        /// <returns></returns>
        public string Select_EducationID(zp_Education edu)
        {
            string resList = "";

            // Picks the highest edu_id for the resume. With ids 5 and 9 it returns "9", and with
            // no rows the empty string is kept.
            sql = "select top 1 edu_id from zp_Education where res_ID=@res_ID order by edu_id desc";
            SqlParameter[] parameters = {
					new SqlParameter("@res_ID", edu.Res_ID)};

            SqlDataReader rdr = SqlHelper.ExecuteReader(sql, CommandType.Text, parameters);
            if (rdr.Read())
            {
                resList = rdr["edu_id"].ToString();
            }
            rdr.Close();
            rdr.Dispose();

            return resList;
        }

        /// <summary>
        /// 根据简历编辑简历教育历程取得资料
        /// </summary>
        ///<param name="resumeID">简历ID</param>
        /// <returns></returns>
        public DataSet GetEducationByResID(string resumeID)
        {
            // Inner joins with zp_Qualification and zp_Professional, so an entry whose qua_ID or
            // pro_ID has no match is left out. Rows are sorted by qua_ID ascending and land in a
            // table named zp_Education. Fill opens and closes the connection itself.
            SqlDataAdapter myCommand = new SqlDataAdapter("select e.user_ID, e.edu_ID,e.res_ID ,e.edu_BeginTime ,e.edu_EndTime,e.edu_School,e.edu_SchoolAddress ,e.pro_ID ,p.pro_Name,e.edu_ProName ,e.qua_ID ,e.edu_ProRemark,q.qua_Name from zp_Education e ,zp_Qualification q ,zp_Professional p where e.res_ID=@res_ID and q.qua_ID=e.qua_ID and p.pro_ID=e.pro_Id order by e.qua_ID asc", con);
            myCommand.SelectCommand.Parameters.AddWithValue("@res_ID", resumeID);
            DataSet ds = new DataSet();
            myCommand.Fill(ds, "zp_Education");
            myCommand.Dispose();
            return ds;
        }

        //根据教育历程ID,取得教育历程实体对象
        public zp_Education GetEducationByEduID(string edu_ID)
        { 
            // user_ID is not selected, so the returned entity leaves User_ID at its default.
            sql = "select edu_ID,res_ID ,edu_BeginTime ,edu_EndTime,edu_School,edu_SchoolAddress ,pro_ID ,edu_ProName ,qua_ID ,edu_ProRemark from zp_Education where edu_ID=@edu_ID";
            SqlParameter parameter = new SqlParameter("@edu_ID", edu_ID);

            SqlDataReader Rdr = SqlHelper.ExecuteReader(sql, CommandType.Text, parameter);
            zp_Education edu = null;

            // With no matching row the method returns null; otherwise only the first row is read.
            if (Rdr != null && Rdr.HasRows)
            {
                Rdr.Read();

                edu = new zp_Education();
                // Integer columns are converted from their text form, so an empty or non-numeric
                // value makes Convert.ToInt32 throw.
                edu.Edu_ID = Convert.ToInt32(Rdr["edu_ID"].ToString());
                edu.Res_ID =Convert.ToInt32( Rdr["res_ID"].ToString());
                edu.Edu_BeginTime = Rdr["edu_BeginTime"].ToString();
                edu.Edu_EndTime = Rdr["edu_EndTime"].ToString();
                edu.Edu_School = Rdr["edu_School"].ToString();
                edu.Edu_SchoolAddress = Rdr["edu_SchoolAddress"].ToString();
                edu.Pro_ID =Convert.ToInt32( Rdr["pro_ID"].ToString());
                edu.Edu_ProName = Rdr["edu_ProName"].ToString();
                edu.Qua_ID =Convert.ToInt32( Rdr["qua_ID"].ToString());
                edu.Edu_ProRemark = Rdr["edu_ProRemark"].ToString();
            }

            Rdr.Close();
            Rdr.Dispose();

            return edu;
        }

    }
}
