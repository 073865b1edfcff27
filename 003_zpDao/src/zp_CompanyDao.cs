/*
 * Maps zp_Company rows to and from zp_Model.zp_Company objects and related data. The single-object
 * readers look a company up by user ID or company ID and read at most the first row with a
 * SqlDataReader. They return a new model that keeps its default values when nothing matches, while
 * GetCompanyDS and GetTJ fill DataSets instead. Writes go through SqlHelper one statement at a
 * time, except the three-argument Update_Company. That overload updates the company, its
 * zp_ComOpen visibility row and the owner's email in one SqlTransaction on its own connection.
 * Integer columns are parsed from their string form, with NULL fallbacks that differ between
 * methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Job.DBUtility;
using Job.Common;
namespace zp_Dao
{
    /// <summary>
    ///公司信息
    /// </summary>
    public class zp_CompanyDao
    {
        /// <summary>
        /// Scratch SQL text overwritten by each method that builds a query.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Connection string captured at construction. Only GetCompanyDS and GetTJ use it; the
        /// other methods go through SqlHelper or call GetConn again.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();
        /// <summary>
        /// 插入公司信息
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public bool Insert_Company(zp_Model.zp_Company company)
        {
            // com_ID is not in the column list, so its value is left to the database. Status,
            // com_Bus, com_PhoneOther and the two area codes are not set by this insert.
            sql = "insert into zp_Company(user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,pro_ID,size_ID,com_URL,trade_ID,city_Code) values(@user_ID,@com_Name,@com_Address,@com_Phone,@com_People,@com_Info,@pro_ID,@size_ID,@com_URL,@trade_ID,@city_Code)";
            SqlParameter[] pams ={
				new SqlParameter("@user_ID",company.User_ID),
				new SqlParameter("@com_Name",company.Com_Name),
				new SqlParameter("@com_Address",company.Com_Address),
				new SqlParameter("@com_Phone",company.Com_Phone),
				new SqlParameter("@com_People",company.Com_People),
				new SqlParameter("@com_Info",company.Com_Info),
				new SqlParameter("@pro_ID",company.Pro_ID),
				new SqlParameter("@size_ID",company.Size_ID),			
				new SqlParameter("@com_URL",company.Com_URL),
				new SqlParameter("@trade_ID",company.Trade_ID),
				new SqlParameter("@city_Code",company.City_Code)	
			};
            // True when the insert added a row.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams)) > 0;
        }
        /// <summary>
        /// 单一获取公司信息
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        public zp_Model.zp_Company GetCompany(zp_Model.zp_Company com)
        {
            // A fresh model is returned even when no row matches, so callers get the model's
            // defaults rather than null.
            zp_Model.zp_Company company = new zp_Model.zp_Company();
            // Only com.User_ID is used from the argument. If several companies share that user,
            // only the first row read is mapped.
            sql = "select com_ID,user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,pro_ID,size_ID,com_URL,trade_ID,city_Code,Status,Com_Bus,city_Code_Area,city_Code_Area1,com_PhoneOther from zp_Company where user_ID=@user_ID";
            SqlParameter[] pams ={
                                     new SqlParameter("@user_ID",com.User_ID)
                                 };
            SqlDataReader reader = SqlHelper.ExecuteReader(sql, CommandType.Text, pams);
            if (reader.Read())
            {
                // Values are parsed from their ToString form. SqlDataReader resolves names such as
                // "Com_ID" against the column com_ID through its case-insensitive fallback.
                company.Com_ID = Convert.ToInt32(reader["Com_ID"].ToString());
                company.User_ID = Convert.ToInt32(reader["User_ID"].ToString());
                company.Com_Name = reader["Com_Name"].ToString();
                company.Com_Address = reader["Com_Address"].ToString();
                company.Com_Phone = reader["Com_Phone"].ToString();
                company.Com_PhoneOther = reader["com_PhoneOther"].ToString();
                company.Com_People = reader["Com_People"].ToString();
                company.Com_Info = reader["Com_Info"].ToString();
                // A NULL column reads as DBNull, whose string is empty, so Pro_ID and Trade_ID
                // fall back to 1 here. Size_ID and Status have no fallback, and a NULL in either
                // makes Convert.ToInt32 throw FormatException on the empty string.
                company.Pro_ID = string.IsNullOrEmpty(reader["Pro_ID"].ToString()) ? 1 : Convert.ToInt32(reader["Pro_ID"].ToString());
                company.Size_ID = Convert.ToInt32(reader["Size_ID"].ToString());
                company.Com_URL = reader["Com_URL"].ToString();
                company.Trade_ID = string.IsNullOrEmpty(reader["Trade_ID"].ToString()) ? 1 : Convert.ToInt32(reader["Trade_ID"].ToString());
                // A DBNull City_Code is read through ConvertHelper, as the area codes below are.
                company.City_Code = ConvertHelper.ToInt32(reader["City_Code"]);
                company.City_Code_Area = ConvertHelper.ToInt32(reader["city_Code_Area"]);
                company.City_Code_Area1 = ConvertHelper.ToInt32(reader["city_Code_Area1"]);
                // Com_Bus and the other string fields become "" when the column is NULL.
                company.Com_Bus = reader["Com_Bus"].ToString();
                company.Status = Convert.ToInt32(reader["Status"].ToString());
            }
            // Closed after the single Read; any further rows are not consumed.
            reader.Close();
            reader.Dispose();
            return company;
        }

        /// <summary>
        /// 更新公司信息
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public bool Update_Company(zp_Model.zp_Company company)
        {
            // Keyed by user_ID, unlike the three-argument overload, which keys on com_ID. It sets
            // com_Name and the two area codes but leaves com_Bus, com_PhoneOther and Status
            // unchanged.
            sql = "update zp_Company set com_Name=@com_Name,com_Address=@com_Address,com_Phone=@com_Phone,com_People=@com_People,com_Info=@com_Info,pro_ID=@pro_ID,size_ID=@size_ID,com_URL=@com_URL,trade_ID=@trade_ID,city_Code=@city_Code,City_Code_Area=@City_Code_Area,City_Code_Area1=@City_Code_Area1 where user_ID=@user_ID";
            SqlParameter[] pams ={
                                     new SqlParameter("@user_ID",company.User_ID),
                                     new SqlParameter("@com_Name",company.Com_Name),
                                     new SqlParameter("@com_Address",company.Com_Address),
                                     new SqlParameter("@com_Phone",company.Com_Phone),
				                     new SqlParameter("@com_People",company.Com_People),
				                     new SqlParameter("@com_Info",company.Com_Info),
				                     new SqlParameter("@pro_ID",company.Pro_ID),
				                     new SqlParameter("@size_ID",company.Size_ID),			
				                     new SqlParameter("@com_URL",company.Com_URL),
				                     new SqlParameter("@trade_ID",company.Trade_ID),
				                     new SqlParameter("@city_Code",company.City_Code),
                                     new SqlParameter("@City_Code_Area",company.City_Code_Area),
                                     new SqlParameter("@City_Code_Area1",company.City_Code_Area1)
                                 };
            // True when at least one row for this user was updated.
            return Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams)) > 0;
        }

        /// <summary>
        /// 更新公司信息
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public bool Update_Company(zp_Model.zp_Company company, zp_Model.Mzp_ComOpen mo, zp_Model.zp_User user)
        {
            // The SET list has no com_Name, so this overload never changes the company name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_Company set ");
            strSql.Append("com_Address=@com_Address,");
            strSql.Append("com_Bus=@com_Bus,");
            strSql.Append("com_Phone=@com_Phone,");
            strSql.Append("com_PhoneOther=@com_PhoneOther,");
            strSql.Append("com_People=@com_People,");

            strSql.Append("com_Info=@com_Info,");
            strSql.Append("pro_ID=@pro_ID,");
            strSql.Append("size_ID=@size_ID,");
            strSql.Append("com_URL=@com_URL,");
            strSql.Append("trade_ID=@trade_ID,");
            
            strSql.Append("city_Code=@city_Code,");
            strSql.Append("city_Code_Area=@city_Code_Area,");
            strSql.Append("city_Code_Area1=@city_Code_Area1");
            strSql.Append(" where com_ID=@com_ID");
            // A dedicated connection is opened so that all three statements share one local
            // transaction.
            SqlConnection conn = new SqlConnection(GetConnectionStringDao.GetConn());
            conn.Open();
            SqlCommand cmd = new SqlCommand(strSql.ToString(), conn);
            SqlTransaction sqlTran = conn.BeginTransaction();
            // The command must be given the transaction before it executes, because SqlClient
            // rejects a command on a connection with a pending local transaction unless the
            // command is enlisted in it.
            cmd.Transaction = sqlTran;
            try
            {
                cmd.Parameters.AddWithValue("@com_Address", company.Com_Address);
                cmd.Parameters.AddWithValue("@com_Bus", company.Com_Bus);


                cmd.Parameters.AddWithValue("@com_Phone", company.Com_Phone);
                cmd.Parameters.AddWithValue("@com_PhoneOther", company.Com_PhoneOther);
                cmd.Parameters.AddWithValue("@com_People", company.Com_People);

                cmd.Parameters.AddWithValue("@com_Info", company.Com_Info);
                cmd.Parameters.AddWithValue("@pro_ID", company.Pro_ID);
                cmd.Parameters.AddWithValue("@size_ID", company.Size_ID);
                cmd.Parameters.AddWithValue("@com_URL", company.Com_URL);
                cmd.Parameters.AddWithValue("@trade_ID", company.Trade_ID);

                cmd.Parameters.AddWithValue("@city_Code", company.City_Code);
                cmd.Parameters.AddWithValue("@city_Code_Area", company.City_Code_Area);
                cmd.Parameters.AddWithValue("@city_Code_Area1", company.City_Code_Area1);
                // The company row is chosen by company.Com_ID, while the next two statements use
                // mo.Com_ID and user.User_ID, so the caller has to set all three keys
                // consistently.
                cmd.Parameters.AddWithValue("@com_ID", company.Com_ID);
                cmd.ExecuteNonQuery();

                // The same command object is reused: its text is replaced and Parameters is
                // cleared so that no names from the previous statement are sent.
                cmd.CommandText = "update  zp_ComOpen set IsOpenEmail=@IsOpenEmail,IsOpenLinkPerson=@IsOpenLinkPerson,IsOpenLinkPhone=@IsOpenLinkPhone,BasicStatus=@BasicStatus where Com_ID=@Com_ID";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@IsOpenEmail", mo.IsOpenEmail);
                cmd.Parameters.AddWithValue("@IsOpenLinkPerson", mo.IsOpenLinkPerson);
                cmd.Parameters.AddWithValue("@IsOpenLinkPhone", mo.IsOpenLinkPhone);
                cmd.Parameters.AddWithValue("@BasicStatus", mo.BasicStatus);
                cmd.Parameters.AddWithValue("@Com_ID", mo.Com_ID);
                cmd.ExecuteNonQuery();


                cmd.CommandText = "update  zp_User set user_Email=@user_Email where user_ID=@user_ID";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@user_Email", user.User_Email);
                cmd.Parameters.AddWithValue("@user_ID", user.User_ID);
                // Row counts of the three statements are ignored, so a key that matches nothing
                // still leads to commit and true.
                cmd.ExecuteNonQuery();


                // Commit happens only after all three statements succeed, so the method either
                // returns true or throws, never false.
                sqlTran.Commit();
                return true;
            }
            catch (SqlException e)
            {
                // A SqlException rolls back every statement already run in this transaction and is
                // then rethrown to the caller.
                sqlTran.Rollback();
                throw e;
            }
            finally
            {
                // Runs on every path. Closing a connection whose transaction is still pending also
                // rolls that transaction back.
                conn.Close();
            }
        }

        /// <summary>
        /// 单一获取公司信息
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public zp_Model.zp_Company GetCompanyByComID(string com_ID)
        {
            zp_Model.zp_Company company = new zp_Model.zp_Company();
            // Selects fewer columns than GetCompany, with no Status, Com_Bus, com_PhoneOther or
            // area codes, so those model fields keep their defaults.
            sql = "select com_ID,user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,pro_ID,size_ID,com_URL,trade_ID,city_Code from zp_Company where com_ID=@com_ID";
            SqlParameter[] pams ={
                                     new SqlParameter("@com_ID",com_ID)
                                 };
            SqlDataReader reader = SqlHelper.ExecuteReader(sql, CommandType.Text, pams);
            if (reader.Read())
            {
                company.Com_ID = Convert.ToInt32(reader["Com_ID"].ToString());
                company.User_ID = Convert.ToInt32(reader["User_ID"].ToString());
                company.Com_Name = reader["Com_Name"].ToString();
                company.Com_Address = reader["Com_Address"].ToString();
                company.Com_Phone = reader["Com_Phone"].ToString();
                company.Com_People = reader["Com_People"].ToString();
                company.Com_Info = reader["Com_Info"].ToString();
                company.Pro_ID = string.IsNullOrEmpty(reader["Pro_ID"].ToString()) ? 1 : Convert.ToInt32(reader["Pro_ID"].ToString());
                company.Size_ID = Convert.ToInt32(reader["Size_ID"].ToString());
                company.Com_URL = reader["Com_URL"].ToString();
                company.Trade_ID = string.IsNullOrEmpty(reader["Trade_ID"].ToString()) ? 1 : Convert.ToInt32(reader["Trade_ID"].ToString());
                // A NULL City_Code falls back to 0 here, whereas GetCompanyByUserID falls back to
                // 1.
                company.City_Code = string.IsNullOrEmpty(reader["City_Code"].ToString()) ? 0 : Convert.ToInt32(reader["City_Code"].ToString());
            }
            reader.Close();
            reader.Dispose();
            return company;
        }

        /// <summary>
        /// 根据com_ID获取公司信息
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public DataSet GetCompanyDS(string com_ID)
        {
            zp_Model.zp_Company company = new zp_Model.zp_Company();

            // Returns the property, size and trade names instead of pro_ID and size_ID. Left joins
            // keep the company row even when a lookup is missing; the matching name column is then
            // NULL in the table.
            sql = "select com_ID,user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,p.pro_Name,s.size_Name,com_URL,t.trade_ID,t.trade_Name,com_Bus,city_Code,city_Code_Area,city_Code_Area1 from zp_Company left join zp_Trade t on zp_Company.trade_ID=t.trade_ID left join zp_CompanyPorperty p on zp_Company.pro_ID=p.pro_ID left join zp_CompanySize s on  zp_Company.size_ID=s.size_ID where  com_ID=@com_ID ";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@com_ID", com_ID);
            DataSet ds = new DataSet();
            // One table named zp_Company, empty when no company has this com_ID.
            da.Fill(ds, "zp_Company");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 更新公司日期
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public bool Update_ComDate(int com_ID)
        {
            sql = "update zp_Company set com_Date=@com_Date where com_ID=@com_ID";
            // The current local time is sent as text in yyyy-MM-dd HH:mm:ss form, leaving the
            // conversion to the column's type to SQL Server. The 24-hour HH keeps morning and
            // afternoon times distinct.
            SqlParameter[] pams ={
                                     new SqlParameter("@com_Date",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                     new SqlParameter("@com_ID",com_ID)
                                 };

            // False when no company has this com_ID.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams) > 0;
        }

        /// <summary>
        /// 获取推荐公司
        /// </summary>
        /// <returns></returns>
        public DataSet GetTJ()
        {
            // At most ten companies with com_TJ=1, ordered by com_TJDate with the most recent
            // first.
            sql = "select top 10 com_ID,com_Name from zp_Company where com_TJ=1 order by com_TJDate desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Company");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 单一获取公司信息
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public zp_Model.zp_Company GetCompanyByUserID(string user_ID)
        {
            zp_Model.zp_Company company = new zp_Model.zp_Company();
            // Same shape as GetCompanyByComID, but keyed by user_ID and also reading Status.
            sql = "select com_ID,user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,pro_ID,size_ID,com_URL,trade_ID,city_Code,Status from zp_Company where user_ID=@user_ID";
            SqlParameter[] pams ={
                                     new SqlParameter("@user_ID",user_ID)
                                 };
            SqlDataReader reader = SqlHelper.ExecuteReader(sql, CommandType.Text, pams);
            if (reader.Read())
            {
                company.Com_ID = Convert.ToInt32(reader["Com_ID"].ToString());
                company.User_ID = Convert.ToInt32(reader["User_ID"].ToString());
                company.Com_Name = reader["Com_Name"].ToString();
                company.Com_Address = reader["Com_Address"].ToString();
                company.Com_Phone = reader["Com_Phone"].ToString();
                company.Com_People = reader["Com_People"].ToString();
                company.Com_Info = reader["Com_Info"].ToString();
                company.Pro_ID = string.IsNullOrEmpty(reader["Pro_ID"].ToString()) ? 1 : Convert.ToInt32(reader["Pro_ID"].ToString());
                company.Size_ID = Convert.ToInt32(reader["Size_ID"].ToString());
                company.Com_URL = reader["Com_URL"].ToString();
                company.Trade_ID = string.IsNullOrEmpty(reader["Trade_ID"].ToString()) ? 1 : Convert.ToInt32(reader["Trade_ID"].ToString());
                // Here a NULL City_Code becomes 1, not 0 as in GetCompanyByComID.
                company.City_Code = string.IsNullOrEmpty(reader["City_Code"].ToString()) ? 1 : Convert.ToInt32(reader["City_Code"].ToString());
                // Status is passed through ConvertHelper, as in GetCompany's City_Code, rather
                // than parsed from its string.
                company.Status = ConvertHelper.ToInt32(reader["Status"]);
            }
            reader.Close();
            reader.Dispose();
            return company;
        }
    }
}
