/*
 * Loads one user's basic-information row, matched by user ID, into a zp_UserBasicInfo, converting
 * each column to its property type and adding a yyyy-MM-dd birthday string. The query runs through
 * SqlHelper.ExecuteReader, and the reader is closed in a finally block. If no row matches, an
 * object with default property values is returned instead of null.
 */
using System;
using System.Data.SqlClient;
using Job.DBUtility;//Please add references
using System.Data;
using zp_Model;


namespace zp_Dao
{
    public class zp_AUserBasicInfoDao
    {
        /// <summary>
        /// Overwritten with the query text on every call, so it holds nothing read between calls.
        /// </summary>
        private string sql = "";//定义一个变量用来存储sql语句;

        public zp_AUserBasicInfoDao()
        {
        }

        public zp_UserBasicInfo Select_UserBasicInfo(string userid)
        {
            zp_UserBasicInfo userInfo = new zp_UserBasicInfo();

            sql = "select ub_ID,user_ID,ub_Name,ub_Sex,ub_MarryState,ub_Birthday,ub_Hight,ub_Country," + 
                "mz_ID,city_CodeJZ,city_CodeHK,cer_ID,ub_Certificate,qua_ID,ub_GraduationTime,pol_ID," + 
                "con1_ID,ub_ContactNumber1,con2_ID1,ub_ContactNumber2,con2_ID2,ub_ContactNumber3,ub_Address,ub_Postcode,ub_HomePage " + 
                " from zp_UserBasicInfo where user_ID=@user_ID";

            // The reader is created before the try, so if ExecuteReader throws there is no reader
            // to close.
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID",userid));

            //处理数据区域
            try
            {
            // Only the first matching row is read; any further rows for the same user are ignored.
            if (dr.Read())
            {
                // Numeric columns go through ToString then Convert.ToInt32, so a NULL column
                // becomes "" and throws FormatException, which leaves the method after the finally
                // block closes the reader.
                userInfo.Ub_ID = Convert.ToInt32(dr["ub_ID"].ToString());
                userInfo.User_ID = Convert.ToInt32(dr["user_ID"].ToString());
                userInfo.Ub_Name = dr["ub_Name"].ToString();
                userInfo.Ub_Sex = Convert.ToInt32(dr["ub_Sex"].ToString());
                userInfo.Ub_MarryState = Convert.ToInt32(dr["ub_MarryState"].ToString());
                // The birthday text is parsed back using the current culture, and an empty value
                // throws here as well.
                userInfo.Ub_Birthday = Convert.ToDateTime(dr["ub_Birthday"].ToString());
                userInfo.Ub_Hight = dr["ub_Hight"].ToString();
                // The ub_Country column is stored in the Ub_Contry property.
                userInfo.Ub_Contry = dr["ub_Country"].ToString();
                userInfo.Mz_ID = Convert.ToInt32(dr["mz_ID"].ToString());
                userInfo.City_CodeJZ = Convert.ToInt32(dr["city_CodeJZ"].ToString());
                userInfo.City_CodeHK = Convert.ToInt32(dr["city_CodeHK"].ToString());
                userInfo.Cer_ID = Convert.ToInt32(dr["cer_ID"].ToString());
                userInfo.Ub_Certificate = dr["ub_Certificate"].ToString();
                userInfo.Qua_ID = Convert.ToInt32(dr["qua_ID"].ToString());
                userInfo.Ub_GraduationTime = dr["ub_GraduationTime"].ToString();
                userInfo.Pol_ID = Convert.ToInt32(dr["pol_ID"].ToString());
                userInfo.Con1_ID = Convert.ToInt32(dr["con1_ID"].ToString());
                userInfo.Ub_ContactNumber1 = dr["ub_ContactNumber1"].ToString();
                userInfo.Con2_ID1 = Convert.ToInt32(dr["con2_ID1"].ToString());
                userInfo.Ub_ContactNumber2 = dr["ub_ContactNumber2"].ToString();
                userInfo.Con2_ID2 = Convert.ToInt32(dr["con2_ID2"].ToString());
                userInfo.Ub_ContactNumber3 = dr["ub_ContactNumber3"].ToString();
                userInfo.Ub_Postcode = dr["ub_Postcode"].ToString();
                userInfo.Ub_Address = dr["ub_Address"].ToString();
                userInfo.Ub_HomePage = dr["ub_HomePage"].ToString();
                //分隔年月日格式
                userInfo.Ub_BirthdayStr = userInfo.Ub_Birthday.ToString("yyyy-MM-dd");
            }
            }
            finally
            {
                // Runs on success and on any conversion exception, so the connection behind the
                // reader is released either way.
                dr.Close();
                dr.Dispose();
            }
            return userInfo;
        }

    }
 }
