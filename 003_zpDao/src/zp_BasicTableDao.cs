/*
 * Reads lookup data: column lists from any named table, the cities of a province, a city's
 * province code, and single names for a province, qualification or experience ID. DataSets are
 * filled either by a SqlDataAdapter over conn or by SqlHelper.Query. GetFatherID, GetQuaName and
 * GetConName take the first value from a SqlHelper reader and fall back to an empty string when
 * nothing matches. The sql field holds only the text of the latest call, and no method reads it
 * except to run it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Job.DBUtility;

namespace zp_Dao
{
    public class zp_BasicTableDao
    {
        private string conn = GetConnectionStringDao.GetConn();
        private string sql = "";
        /// <summary>
        /// 得到基础数据列表
        /// </summary>
        /// <param name="TableZiDuan">要显示数据</param>
        /// <param name="TableNme">表名</param>
        public DataSet GetList(string TableZiDuan, string TableNme)
        {
            // The column list and table name go into the statement as given. For example,
            // "qua_ID,qua_Name" and "zp_Qualification" give "select qua_ID,qua_Name from
            // zp_Qualification". The result table is named DDLList.
            sql = "select " + TableZiDuan + " from " + TableNme;
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);

            DataSet ds = new DataSet();
            adapter.Fill(ds, "DDLList");
            adapter.Dispose();
            return ds;
        }
        /// <summary>
        /// 得到列表，根据指定列传入值
        /// </summary>
        /// <param name="TableZiDuan">显示字段</param>
        /// <param name="TableNme">表名</param>
        /// <param name="ProvinceID"></param>
        /// <returns></returns>
        public DataSet GetListForProvince(string TableZiDuan, string TableNme, int ProvinceID)
        {
            // Like GetList, but only rows whose province_Code equals ProvinceID are returned, so
            // the named table must have that column.
            sql = "select " + TableZiDuan + " from " + TableNme + " where province_Code=" + ProvinceID;
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);

            DataSet ds = new DataSet();
            adapter.Fill(ds, "DDLList");
            adapter.Dispose();
            return ds;
        }

        /// <summary>
        /// 根据省份ID得到相应城市
        /// </summary>
        /// <param name="ProvinceID">省份ID</param>
        /// <returns>查询结果集</returns>
        public DataSet GetCity(string ProvinceID)
        {
            sql = "select city_Code,city_Name,province_Code from zp_City where province_Code=@province_Code";
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
            // The result table is named City and is empty when the province has no cities.
            adapter.SelectCommand.Parameters.AddWithValue("@province_Code", ProvinceID);
            DataSet ds = new DataSet();
            adapter.Fill(ds, "City");
            adapter.Dispose();
            return ds;
        }

        /// <summary>
        /// 得到该城市的父ID,给省份使用
        /// </summary>
        /// <param name="cityid">城市ID</param>
        /// <returns>父ID</returns>
        public string GetFatherID(string cityid)
        {
            string fatherid = "";
            sql = "select province_Code from zp_City where city_Code=@city_Code";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@city_Code", cityid));

            // Only the first matching row is read; with no match the empty initial value is
            // returned.
            if (dr.Read())
            {
                fatherid = dr["province_Code"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return fatherid;

        }

        /// <summary>
        /// 根据城市ID查询对应城市
        /// </summary>
        /// <param name="p">城市ID</param>
        /// <returns>城市实体类</returns>
        public DataSet GetCityByCityCode(int p)
        {
            DataSet ds = new DataSet();
            sql = "select city_Code,city_Name,province_Code from zp_City where city_Code=@p";
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
            adapter.SelectCommand.Parameters.AddWithValue("@p", p);
            adapter.Fill(ds, "zp_City");
            adapter.Dispose();
            return ds;
        }
        /// <summary>
        /// 根据省份ID查询对应省份
        /// </summary>
        /// <param name="p">省份ID</param>
        /// <returns>省份名称</returns>
        public string GetProvinceByProCode(string p)
        {
            DataSet ds = new DataSet();
            sql = "select province_Code,province_Name from zp_Province where province_Code=@p";
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
            adapter.SelectCommand.Parameters.AddWithValue("@p", p);
            adapter.Fill(ds, "zp_Province");
            adapter.Dispose();
            // At least one row must match. Otherwise Rows[0] throws rather than returning an empty
            // string as GetFatherID does.
            return ds.Tables["zp_Province"].Rows[0]["province_Name"].ToString();
        }

        /// <summary>
        /// 根据省份ID得到城市列表
        /// </summary>
        /// <param name="ids">ids字符串</param>
        /// <returns>城市列表</returns>
        public DataSet GetCitys(string ids)
        {
            // Splits a list such as "3, 8,,12" into "3", "8" and "12", dropping empty entries and
            // trimming each one when it is bound. One parameter is made per ID, giving "city_ID in
            // (@city_ID0,@city_ID1,@city_ID2)".
            string[] parts = (ids ?? "").Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            List<SqlParameter> parameters = new List<SqlParameter>();
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < parts.Length; i++)
            {
                string name = "@city_ID" + i;
                if (names.Length > 0)
                {
                    names.Append(",");
                }
                names.Append(name);
                parameters.Add(new SqlParameter(name, parts[i].Trim()));
            }
            // ids needs at least one entry. Otherwise the statement ends in "in ()", which the
            // server refuses to run.
            sql = "select * from zp_City where city_ID in (" + names.ToString() + ")";
            return SqlHelper.Query(sql, parameters.ToArray());
        }

        /// <summary>
        /// 根据学历id得到学历名称
        /// </summary>
        /// <param name="p">学历id</param>
        /// <returns></returns>
        public string GetQuaName(int p)
        {
            string quaName = "";
            sql = "select qua_ID,qua_Name from zp_Qualification where qua_ID=@qua_ID";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@qua_ID", p));

            // An empty string means no qualification has this ID.
            if (dr.Read())
            {
                quaName = dr["qua_Name"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return quaName;
        }

        /// <summary>
        /// 根据经验ID得到经验名称
        /// </summary>
        /// <param name="p">经验ID</param>
        /// <returns></returns>
        public string GetConName(int p)
        {
            string conName = "";
            sql = "select con1_ID,con1_Number from zp_Contact1 where con1_ID=@con1_ID";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@con1_ID", p));

            // The value returned is the con1_Number column of the matching row, or an empty string
            // when none matches.
            if (dr.Read())
            {
                conName = dr["con1_Number"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return conName;
        }
    }
}
