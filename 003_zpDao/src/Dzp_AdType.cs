/*
 * Loads rows of the zp_AdType table into Mzp_AdType objects and writes edits back. Both read
 * paths, by ID and for the whole table, pass each DataRow through Get(DataRow), so the
 * column-to-property mapping lives in one place. Update sends every editable column as a typed
 * parameter keyed by ID.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Job.DBUtility;
using System.Collections.Generic;
using zp_Model;

namespace zp_Dao
{
    public class Dzp_AdType
    {
        /// <summary>
        /// Read once per instance when it is created. Only the parameterless Get uses it; the other
        /// methods go through SqlHelper.
        /// </summary>
        string con = GetConnectionStringDao.GetConn();
        public Dzp_AdType()
        { }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Mzp_AdType Get(DataRow dr)
        {
            Mzp_AdType model = new Mzp_AdType();
            // A NULL ID becomes an empty string through ToString, so this check leaves model.ID at
            // its default instead of letting int.Parse throw. NULL text columns below become empty
            // strings.
            if (dr["ID"].ToString() != "")
            {
                model.ID = int.Parse(dr["ID"].ToString());
            }
            model.AdTypeName = dr["AdTypeName"].ToString();
            model.AdAlign = dr["AdAlign"].ToString();
            model.AdFormat = dr["AdFormat"].ToString();
            model.AdPay = dr["AdPay"].ToString();
            model.AdContent = dr["AdContent"].ToString();
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Mzp_AdType Get(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select * from zp_AdType where ID={0}", id);
            DataTable dt = SqlHelper.Query(strSql.ToString()).Tables[0];
            // Returns null when no row has that ID, and otherwise maps only the first row
            // returned.
            if (dt.Rows.Count > 0)
            {
                return Get(dt.Rows[0]);
            }
            else
                return null;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Mzp_AdType model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_AdType set ");
            strSql.Append("AdTypeName=@AdTypeName,");
            strSql.Append("AdAlign=@AdAlign,");
            strSql.Append("AdFormat=@AdFormat,");
            strSql.Append("AdPay=@AdPay,");
            strSql.Append("AdContent=@AdContent");
            strSql.Append(" where ID=@ID ");
            // Parameters bind by name, so @ID can sit first here while it comes last in the SQL.
            // The declared sizes set each value's maximum length.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@AdTypeName", SqlDbType.VarChar,100),
					new SqlParameter("@AdAlign", SqlDbType.VarChar,100),
					new SqlParameter("@AdFormat", SqlDbType.VarChar,100),
					new SqlParameter("@AdPay", SqlDbType.VarChar,500),
					new SqlParameter("@AdContent", SqlDbType.VarChar,800)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.AdTypeName;
            parameters[2].Value = model.AdAlign;
            parameters[3].Value = model.AdFormat;
            parameters[4].Value = model.AdPay;
            parameters[5].Value = model.AdContent;

            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        public List<Mzp_AdType> Get()
        {
            string sql = "select * from zp_AdType";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            // Fill opens and closes the connection itself, so no explicit Open is needed.
            da.Fill(ds);
            da.Dispose();
            var list = new List<Mzp_AdType>();
            foreach (DataRow dr in ds.Tables[0].Rows)
                list.Add(Get(dr));
            return list;
        }
    }
}
