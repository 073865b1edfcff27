/*
 * Stores, updates and reads the single basic-resume row that zp_UserBasicInfo keeps for each
 * user_ID, and looks up the names or rows behind the code columns that row holds. Those code
 * columns are mz_ID, pol_ID, cer_ID and city codes, resolved against zp_MinZu, zp_Political,
 * zp_Certificate and zp_city. Every statement is parameterized and runs through SqlHelper; each
 * instance method first writes its text into the shared sql field and then executes it. One update
 * overload also stamps the owning zp_Resume row's edit time before saving. Readers are closed
 * inside each method, so no connection state carries between calls.
 */
using System;
using System.Linq;
//导入命名空间
using System.Data.SqlClient;
using System.Data;
using zp_Model;
using Job.DBUtility;
namespace zp_Dao
{
    /// <summary>
    /// zp_UserBasicInfoDao基本简历DAO类
    /// </summary>
    public class zp_UserBasicInfoDao
    {
        /// <summary>
        /// 插入基本简历相关内容
        /// </summary>
        /// <param name="be">基本简历相关内容</param>
        /// <returns>是否成功</returns>
        public bool Add_UserBasicInfo(zp_UserBasicInfo be)
        {
            // Inserts all columns except ub_ID, which the select below reads back and so is
            // supplied by the database. Parameter names must match the placeholders exactly;
            // @ub_Country is fed from the Ub_Contry property.
            sql = "insert into zp_UserBasicInfo(user_ID,ub_Name,ub_Sex,ub_MarryState,ub_Birthday,ub_Hight,ub_Country,mz_ID,city_CodeJZ,city_CodeHK,cer_ID,ub_Certificate,qua_ID,ub_GraduationTime,pol_ID,con1_ID,ub_ContactNumber1,con2_ID1,ub_ContactNumber2,con2_ID2,ub_ContactNumber3,ub_Address,ub_Postcode,ub_HomePage) values(@user_ID,@ub_Name,@ub_Sex,@ub_MarryState,@ub_Birthday,@ub_Hight,@ub_Country,@mz_ID,@city_CodeJZ,@city_CodeHK,@cer_ID,@ub_Certificate,@qua_ID,@ub_GraduationTime,@pol_ID,@con1_ID,@ub_ContactNumber1,@con2_ID1,@ub_ContactNumber2,@con2_ID2,@ub_ContactNumber3,@ub_Address,@ub_Postcode,@ub_HomePage)";
            SqlParameter[] parms =
                {
                    new SqlParameter("@user_ID",be.User_ID),
			        new SqlParameter("@ub_Name",be.Ub_Name),
			        new SqlParameter("@ub_Sex",be.Ub_Sex),
			        new SqlParameter("@ub_MarryState",be.Ub_MarryState),
			        new SqlParameter("@ub_Birthday",be.Ub_Birthday),
			        new SqlParameter("@ub_Hight",be.Ub_Hight),
			        new SqlParameter("@ub_Country",be.Ub_Contry),
			        new SqlParameter("@mz_ID",be.Mz_ID),
			        new SqlParameter("@city_CodeJZ",be.City_CodeJZ),
			        new SqlParameter("@city_CodeHK",be.City_CodeHK),
			        new SqlParameter("@cer_ID",be.Cer_ID),
			        new SqlParameter("@ub_Certificate",be.Ub_Certificate),
			        new SqlParameter("@qua_ID",be.Qua_ID),
			        new SqlParameter("@ub_GraduationTime",be.Ub_GraduationTime),
			        new SqlParameter("@pol_ID",be.Pol_ID),
			        new SqlParameter("@con1_ID",be.Con1_ID),
			        new SqlParameter("@ub_ContactNumber1",be.Ub_ContactNumber1),
			        new SqlParameter("@con2_ID1",be.Con2_ID1),
			        new SqlParameter("@ub_ContactNumber2",be.Ub_ContactNumber2),
			        new SqlParameter("@con2_ID2",be.Con2_ID2),
			        new SqlParameter("@ub_ContactNumber3",be.Ub_ContactNumber3),
			        new SqlParameter("@ub_Address",be.Ub_Address),
			        new SqlParameter("@ub_Postcode",be.Ub_Postcode),
			        new SqlParameter("@ub_HomePage",be.Ub_HomePage)
		        };
            // Success means at least one row was affected. For an insert this is true when the row
            // was written.
            int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parms));
            return result > 0;
        }
        /// <summary>
        /// 修改基本简历信息
        /// </summary>
        /// <param name="be"></param>
        /// <param name="resumeID">简历编号</param>
        /// <returns></returns>
        public bool UpDate_UserBasicInfo(zp_UserBasicInfo be, string resumeID)
        {
            // The row is chosen by the user_ID carried inside be, not by resumeID, so be.User_ID
            // must be set before calling.
            sql = "update zp_UserBasicInfo set ub_Name=@ub_Name,ub_Sex=@ub_Sex,ub_MarryState=@ub_MarryState,ub_Birthday=@ub_Birthday,ub_Hight=@ub_Hight,ub_Country=@ub_Country,mz_ID=@mz_ID,city_CodeJZ=@city_CodeJZ,city_CodeHK=@city_CodeHK,cer_ID=@cer_ID,ub_Certificate=@ub_Certificate,qua_ID=@qua_ID,ub_GraduationTime=@ub_GraduationTime,pol_ID=@pol_ID,con1_ID=@con1_ID,ub_ContactNumber1=@ub_ContactNumber1,con2_ID1=@con2_ID1,ub_ContactNumber2=@ub_ContactNumber2,con2_ID2=@con2_ID2,ub_ContactNumber3=@ub_ContactNumber3,ub_Address=@ub_Address,ub_Postcode=@ub_Postcode,ub_HomePage=@ub_HomePage where user_ID=@user_ID";
            SqlParameter[] parms =
                {
                    new SqlParameter("@ub_Name",be.Ub_Name),
			        new SqlParameter("@ub_Sex",be.Ub_Sex),
			        new SqlParameter("@ub_MarryState",be.Ub_MarryState),
			        new SqlParameter("@ub_Birthday",be.Ub_Birthday),
			        new SqlParameter("@ub_Hight",be.Ub_Hight),
			        new SqlParameter("@ub_Country",be.Ub_Contry),
			        new SqlParameter("@mz_ID",be.Mz_ID),
			        new SqlParameter("@city_CodeJZ",be.City_CodeJZ),
			        new SqlParameter("@city_CodeHK",be.City_CodeHK),
			        new SqlParameter("@cer_ID",be.Cer_ID),
			        new SqlParameter("@ub_Certificate",be.Ub_Certificate),
			        new SqlParameter("@qua_ID",be.Qua_ID),
			        new SqlParameter("@ub_GraduationTime",be.Ub_GraduationTime),
			        new SqlParameter("@pol_ID",be.Pol_ID),
			        new SqlParameter("@con1_ID",be.Con1_ID),
			        new SqlParameter("@ub_ContactNumber1",be.Ub_ContactNumber1),
			        new SqlParameter("@con2_ID1",be.Con2_ID1),
			        new SqlParameter("@ub_ContactNumber2",be.Ub_ContactNumber2),
			        new SqlParameter("@con2_ID2",be.Con2_ID2),
			        new SqlParameter("@ub_ContactNumber3",be.Ub_ContactNumber3),
			        new SqlParameter("@ub_Address",be.Ub_Address),
			        new SqlParameter("@ub_Postcode",be.Ub_Postcode),
			        new SqlParameter("@ub_HomePage",be.Ub_HomePage),
                    new SqlParameter("@user_ID",be.User_ID)
		        };
            // The edit time is written before the update and as a separate statement. The
            // zp_Resume row for resumeID is therefore stamped even when the update that follows
            // matches no user row or throws.
            ResEditTime(resumeID);
            int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parms));
            // False means no zp_UserBasicInfo row has be.User_ID. The resume edit time has still
            // been changed.
            return result > 0;
        }

         /// <summary>
        /// 修改基本简历信息
        /// </summary>
        /// <param name="be"></param>
        /// <returns></returns>
        public  bool UpDate_UserBasicInfo(zp_UserBasicInfo be)
        {
            // Same statement and parameters as the overload above, but without touching zp_Resume.
            // Use this one when no resume timestamp should change.
            sql = "update zp_UserBasicInfo set ub_Name=@ub_Name,ub_Sex=@ub_Sex,ub_MarryState=@ub_MarryState,ub_Birthday=@ub_Birthday,ub_Hight=@ub_Hight,ub_Country=@ub_Country,mz_ID=@mz_ID,city_CodeJZ=@city_CodeJZ,city_CodeHK=@city_CodeHK,cer_ID=@cer_ID,ub_Certificate=@ub_Certificate,qua_ID=@qua_ID,ub_GraduationTime=@ub_GraduationTime,pol_ID=@pol_ID,con1_ID=@con1_ID,ub_ContactNumber1=@ub_ContactNumber1,con2_ID1=@con2_ID1,ub_ContactNumber2=@ub_ContactNumber2,con2_ID2=@con2_ID2,ub_ContactNumber3=@ub_ContactNumber3,ub_Address=@ub_Address,ub_Postcode=@ub_Postcode,ub_HomePage=@ub_HomePage where user_ID=@user_ID";
            SqlParameter[] parms =
                {
                    new SqlParameter("@ub_Name",be.Ub_Name),
			        new SqlParameter("@ub_Sex",be.Ub_Sex),
			        new SqlParameter("@ub_MarryState",be.Ub_MarryState),
			        new SqlParameter("@ub_Birthday",be.Ub_Birthday),
			        new SqlParameter("@ub_Hight",be.Ub_Hight),
			        new SqlParameter("@ub_Country",be.Ub_Contry),
			        new SqlParameter("@mz_ID",be.Mz_ID),
			        new SqlParameter("@city_CodeJZ",be.City_CodeJZ),
			        new SqlParameter("@city_CodeHK",be.City_CodeHK),
			        new SqlParameter("@cer_ID",be.Cer_ID),
			        new SqlParameter("@ub_Certificate",be.Ub_Certificate),
			        new SqlParameter("@qua_ID",be.Qua_ID),
			        new SqlParameter("@ub_GraduationTime",be.Ub_GraduationTime),
			        new SqlParameter("@pol_ID",be.Pol_ID),
			        new SqlParameter("@con1_ID",be.Con1_ID),
			        new SqlParameter("@ub_ContactNumber1",be.Ub_ContactNumber1),
			        new SqlParameter("@con2_ID1",be.Con2_ID1),
			        new SqlParameter("@ub_ContactNumber2",be.Ub_ContactNumber2),
			        new SqlParameter("@con2_ID2",be.Con2_ID2),
			        new SqlParameter("@ub_ContactNumber3",be.Ub_ContactNumber3),
			        new SqlParameter("@ub_Address",be.Ub_Address),
			        new SqlParameter("@ub_Postcode",be.Ub_Postcode),
			        new SqlParameter("@ub_HomePage",be.Ub_HomePage),
                    new SqlParameter("@user_ID",be.User_ID)
		        };
           
            int result = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parms));
            return result > 0;
        }
        /// <summary>
        /// 更新简历编辑时间
        /// </summary>
        /// <param name="resumeID">简历编号</param>
        private static void  ResEditTime(string resumeID)
        {
            string sql = "update zp_Resume set res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] parms=
            {
                new SqlParameter("@res_ID",resumeID),
                new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
            };
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parms);
        }
        /// <summary>
        /// 查询基本简历信息
        /// </summary>
        /// <param name="userid">用户编号</param>
        /// <returns>相关基本简历</returns>
        public zp_UserBasicInfo Select_UserBasicInfo(string userid)
        {
            // Created before the query, so a user with no row gets an empty object with default
            // values rather than null. Callers must check a field such as Ub_ID to tell the cases
            // apart.
            zp_UserBasicInfo be = new zp_UserBasicInfo();
            sql = "select ub_ID,user_ID,ub_Name,ub_Sex,ub_MarryState,ub_Birthday,ub_Hight,ub_Country,mz_ID,city_CodeJZ,city_CodeHK,cer_ID,ub_Certificate,qua_ID,ub_GraduationTime,pol_ID,con1_ID,ub_ContactNumber1,con2_ID1,ub_ContactNumber2,con2_ID2,ub_ContactNumber3,ub_Address,ub_Postcode,ub_HomePage from zp_UserBasicInfo where user_ID=@user_ID";
            SqlParameter[] parms = 
            {
                new SqlParameter("@user_ID",userid)
            };
            SqlDataReader read = SqlHelper.ExecuteReader(sql,CommandType.Text,parms);
            try
            {
            // Only the first matching row is read. If user_ID were duplicated, the rest would be
            // ignored.
            if (read.Read())
            {
                // Every numeric and date column is turned into a string and then converted. A NULL
                // gives an empty string, which Convert.ToInt32 and Convert.ToDateTime reject with
                // a FormatException; the finally block still closes the reader.
                be.Ub_ID=Convert.ToInt32(read["ub_ID"].ToString());
                be.User_ID = Convert.ToInt32(read["user_ID"].ToString());
                be.Ub_Name = read["ub_Name"].ToString();
                be.Ub_Sex = Convert.ToInt32(read["ub_Sex"].ToString());
                be.Ub_MarryState = Convert.ToInt32(read["ub_MarryState"].ToString());
                be.Ub_Birthday =Convert.ToDateTime(read["ub_Birthday"].ToString());
                be.Ub_Hight = read["ub_Hight"].ToString();
                be.Ub_Contry = read["ub_Country"].ToString();
                be.Mz_ID = Convert.ToInt32(read["mz_ID"].ToString());
                be.City_CodeJZ = Convert.ToInt32(read["city_CodeJZ"].ToString());
                be.City_CodeHK = Convert.ToInt32(read["city_CodeHK"].ToString());
                be.Cer_ID = Convert.ToInt32(read["cer_ID"].ToString());
                be.Ub_Certificate = read["ub_Certificate"].ToString();
                be.Qua_ID = Convert.ToInt32(read["qua_ID"].ToString());
                // Graduation time is kept as raw text, unlike the birthday, so it is not parsed
                // here.
                be.Ub_GraduationTime = read["ub_GraduationTime"].ToString();
                be.Pol_ID =Convert.ToInt32(read["pol_ID"].ToString());
                be.Con1_ID = Convert.ToInt32(read["con1_ID"].ToString());
                be.Ub_ContactNumber1 = read["ub_ContactNumber1"].ToString();
                be.Con2_ID1 = Convert.ToInt32(read["con2_ID1"].ToString());
                be.Ub_ContactNumber2 = read["ub_ContactNumber2"].ToString();
                be.Con2_ID2=Convert.ToInt32(read["con2_ID2"].ToString());
                be.Ub_ContactNumber3 = read["ub_ContactNumber3"].ToString();
                be.Ub_Postcode = read["ub_Postcode"].ToString();
                be.Ub_Address = read["ub_Address"].ToString();
                be.Ub_HomePage = read["ub_HomePage"].ToString();
                // A display copy of the birthday in year-month-day form, filled only when a row
                // was found.
                be.Ub_BirthdayStr = be.Ub_Birthday.ToString("yyyy-MM-dd");
            }
            }
            finally
            {
                read.Close();
                read.Dispose();
            }
            return be;
        }
        /// <summary>
        /// 根据民族编号获得民族名称
        /// </summary>
        /// <param name="mz_ID">民族编号</param>
        /// <returns>民族名称</returns>
        public string GetMinZuByID(int mz_ID)
        {
            // Returns this empty string when no zp_MinZu row has the ID, so the caller gets ""
            // rather than null.
            string minzu = "";
            sql = "select mz_Name from zp_MinZu where mz_ID=@mz_ID";
            SqlParameter[] parms = 
            {
                new SqlParameter("@mz_ID",mz_ID)
            };
            SqlDataReader read = SqlHelper.ExecuteReader(sql,CommandType.Text,parms);
            // Only the first matching name is used.
            if (read.Read())
            {
                minzu = read["mz_Name"].ToString();
            }
            read.Close();
            read.Dispose();
            return minzu;
        }
        /// <summary>
        /// 根据政治面貌编号查询到政治面貌的名称
        /// </summary>
        /// <param name="pol_ID"></param>
        /// <returns></returns>
        public string GetPoliticalByID(int pol_ID)
        {
            // Empty string means no zp_Political row matched pol_ID.
            string polstr = "";
            sql = "select pol_Name from zp_Political where pol_ID=@pol_ID";
            SqlParameter[] parms = 
            {
                new SqlParameter("@pol_ID",pol_ID)
            };
            SqlDataReader read = SqlHelper.ExecuteReader(sql,CommandType.Text,parms);
            if (read.Read())
            {
                polstr=read["pol_Name"].ToString();
            }
            read.Close();
            read.Dispose();
            return polstr;
        }
        /// <summary>
        /// 根据证件的编号查询证件的类型
        /// </summary>
        /// <param name="cardid"></param>
        /// <returns></returns>
        public string GetCardTypeById(int cardid)
        {
            string cardname = string.Empty;
            // The placeholder is named @pol_ID although it filters cer_ID. It works because the
            // SqlParameter below uses the same name, and renaming one without the other would
            // break the query.
            sql = "select cer_Name from zp_Certificate where cer_ID=@pol_ID";
            SqlParameter[] parms = 
            {
                new SqlParameter("@pol_ID",cardid)
            };
            SqlDataReader read = SqlHelper.ExecuteReader(sql,CommandType.Text,parms);
            if (read.Read())
            {
                cardname=read["cer_Name"].ToString();
            }
            read.Close();
            read.Dispose();

            // Empty string when no zp_Certificate row has that ID.
            return cardname;

        }
        /// <summary>
        /// 获取城市
        /// </summary>
        /// <param name="cityCode"></param>
        /// <returns></returns>
        public DataTable GetCity(string cityCode)
        {
            // Matches on the city_code column. The returned table has zero rows for an unknown
            // code and is never null, as long as the query succeeds.
            sql = "select * from zp_city where city_code = @cityCode";
            DataSet ds = SqlHelper.Query(sql, new SqlParameter("@cityCode", cityCode));
            return ds.Tables[0];

        }
        /// <summary>
        /// 获取当前市级的省
        /// </summary>
        /// <param name="cityid"></param>
        /// <returns></returns>
        public DataTable GetParentCity (string cityid)
        {
            // Matches on city_ID, not city_code, so the caller must pass the ID value of the
            // wanted row. An unknown ID gives an empty table.
            sql = "select * from zp_city where city_ID = @cityid";
            DataSet ds = SqlHelper.Query(sql, new SqlParameter("@cityid", cityid));
            return ds.Tables[0];

        }
        /// <summary>
        /// Shared statement text for the instance methods. Each one assigns it immediately before
        /// executing, so no earlier value is ever reused.
        /// </summary>
        private string sql = "";
    }
}
