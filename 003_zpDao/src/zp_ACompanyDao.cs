/*
 * Reads and updates zp_Company rows through SqlHelper with SqlParameter values. GetCompany loads
 * the company owned by a user into a zp_Company, filling default values for some empty columns.
 * RelTJ sets com_TJ and stamps com_TJDate for one company.
 */
using System;
using Job.DBUtility;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
namespace zp_Dao
{
    public class zp_ACompanyDao
    {
        string sql = "";
        string con = GetConnectionStringDao.GetConn();

        #region 获取公司信息
        /// <summary>
        /// Only com.User_ID is read from the argument. If no row matches, the returned zp_Company
        /// is the freshly constructed object with its default values.
        /// </summary>
        public zp_Company GetCompany(zp_Company com)
        {
            zp_Company oCompany = new zp_Company();
            sql="select com_ID,user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,pro_ID,size_ID,com_URL,trade_ID,city_Code from zp_Company where user_ID=@user_ID";
            SqlParameter[] parameters = { new SqlParameter("@user_ID",com.User_ID) };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, parameters);
            // Only the first matching row is mapped. Column names differ in case from the SELECT
            // list, which SqlDataReader resolves by falling back to a case-insensitive lookup.
            if (dr.Read())
            {
                oCompany.Com_ID = Convert.ToInt32(dr["Com_ID"].ToString());
                oCompany.User_ID = Convert.ToInt32(dr["User_ID"].ToString());
                oCompany.Com_Name = dr["Com_Name"].ToString();
                oCompany.Com_Address = dr["Com_Address"].ToString();
                oCompany.Com_Phone = dr["Com_Phone"].ToString();
                oCompany.Com_People = dr["Com_People"].ToString();
                oCompany.Com_Info = dr["Com_Info"].ToString();
                // A NULL column reads as an empty string through ToString, so Pro_ID falls back to
                // 1 in that case; Trade_ID below does the same.
                oCompany.Pro_ID = string.IsNullOrEmpty(dr["Pro_ID"].ToString()) ?1: Convert.ToInt32(dr["Pro_ID"].ToString());
                oCompany.Size_ID = Convert.ToInt32(dr["Size_ID"].ToString());
                oCompany.Com_URL = dr["Com_URL"].ToString();
                oCompany.Trade_ID = string.IsNullOrEmpty(dr["Trade_ID"].ToString()) ? 1 : Convert.ToInt32(dr["Trade_ID"].ToString());
                // An empty City_Code falls back to 100000.
                oCompany.City_Code = string.IsNullOrEmpty(dr["City_Code"].ToString()) ? 100000 : Convert.ToInt32(dr["City_Code"].ToString());
            }
            // The reader is closed before returning so that its connection is released.
            dr.Close();
            dr.Dispose();
            return oCompany;
        }
        #endregion


        #region  推荐
        /// <summary>
        /// Returns true only when an update actually touched a row. An unknown com_ID gives false.
        /// </summary>
        public bool RelTJ(string com_ID,string tj)
        {
            sql="update zp_Company set com_TJ=@com_TJ , com_TJDate=@com_TJDate where com_ID=@com_ID";
            SqlParameter[] parameters = { 
                new SqlParameter("@com_TJ",tj),
                new SqlParameter("@com_TJDate",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                        new SqlParameter("@com_ID",com_ID)
                                   };
            // com_TJDate is sent as text in "yyyy-MM-dd HH:mm:ss" format, built from the local
            // server time at the moment of the call.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameters) > 0;
        }
        #endregion
    }
}
