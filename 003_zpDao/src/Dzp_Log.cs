/*
 * Reads and appends entries in the zp_Log table. GetList loads all rows through its own connection
 * string and maps each with Get(DataRow), while Add inserts one entry through SqlHelper and
 * returns the new identity.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Job.DBUtility;
namespace zp_Dao
{
    /// <summary>
    /// 数据访问类:Dzp_Log
    /// </summary>
    public partial class Dzp_Log
    {
        private string sql = "";
          private string con = GetConnectionStringDao.GetConn();

        public Dzp_Log()
        { }

        /// <summary>
        /// LogDate is parsed without an empty check, so a row with a NULL LogDate throws
        /// FormatException here and stops the whole GetList.
        /// </summary>
        public zp_Model.Mzp_Log Get(DataRow dr)
        {
            zp_Model.Mzp_Log model = new zp_Model.Mzp_Log();
            model.ID = int.Parse(dr["ID"].ToString());
            model.LogDate = DateTime.Parse(dr["LogDate"].ToString());
            model.LogContent = dr["LogContent"].ToString();
            model.LogName = dr["LogName"].ToString();
            model.LogIp = dr["LogIp"].ToString();
            return model;
        }

        /// <summary>
        /// Returns every log row in whatever order the database gives, with no filter or paging.
        /// </summary>
        public System.Collections.Generic.List<zp_Model.Mzp_Log> GetList()
        {
            sql = "select * from zp_Log";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            System.Collections.Generic.List<zp_Model.Mzp_Log> list = new System.Collections.Generic.List<zp_Model.Mzp_Log>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
    
        /// <summary>
        /// date arrives as text but is bound to a DateTime parameter, so SqlClient has to convert
        /// it when the command runs, and text that is not a valid date fails at that point.
        /// </summary>
        public int Add(string name,string date,string content,string ip)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zp_Log(");
            strSql.Append("LogName,LogDate,LogContent,LogIp)");
            strSql.Append(" values (");
            strSql.Append("@LogName,@LogDate,@LogContent,@LogIp)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@LogName", SqlDbType.VarChar,500),
					new SqlParameter("@LogDate", SqlDbType.DateTime),
					new SqlParameter("@LogContent", SqlDbType.VarChar,500),
					new SqlParameter("@LogIp", SqlDbType.VarChar,100)                    
                    };
            parameters[0].Value = name;
            parameters[1].Value = date;
            parameters[2].Value = content;
            parameters[3].Value = ip;
            // The identity from select @@IDENTITY is read as the first cell of the first table and
            // parsed from its text.
            int ID = int.Parse(SqlHelper.Query(strSql.ToString(), parameters).Tables[0].Rows[0][0].ToString());
            return ID;
        
        }
    }
}
