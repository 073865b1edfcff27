/*
 * Maps rows of the zp_Link table to Mzp_Link objects and writes them back. Get(DataRow) is the one
 * row-to-object converter, and both Get(int) and GetList reuse it. Add, Update and Delete write
 * through SqlHelper, either with typed parameters or with a formatted id. Reads go through
 * SqlHelper.Query or through a SqlDataAdapter opened on the connection string held in con.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using zp_Model ;
using Job.DBUtility;
namespace zp_Dao
{
    /// <summary>
    /// 数据访问类:zp_Link
    /// </summary>
    public class Dzp_Link
    {
        /// <summary>
        /// Only GetList writes this, overwriting it on each call, so its value between calls
        /// carries no meaning.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Read once when the instance is built; only the adapter in GetList opens on it, and the
        /// SqlHelper calls do not take it.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();
        public Dzp_Link()
        {//构造函数
        }
        #region  BasicMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Mzp_Link Get(DataRow dr)
        {
            Mzp_Link model = new Mzp_Link();
            // DBNull prints as an empty string, so int.Parse throws FormatException when ID,
            // IsIndex or Sort is null; the three string columns just become empty strings instead.
            model.ID = int.Parse(dr["ID"].ToString());
            model.L_Name = dr["L_Name"].ToString();
            model.L_Http = dr["L_Http"].ToString();
            model.ImgUrl = dr["ImgUrl"].ToString();
            model.IsIndex = int.Parse(dr["IsIndex"].ToString());
            model.Sort = int.Parse(dr["Sort"].ToString());
            return model;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Mzp_Link Get(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select * from zp_Link where ID={0}", id);
            DataTable dt = SqlHelper.Query(strSql.ToString()).Tables[0];
            // An unknown id gives an empty table and so null rather than an exception, which
            // callers must check for.
            if (dt.Rows.Count > 0)
            {
                return Get(dt.Rows[0]);
            }
            else
                return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Mzp_Link> GetList()
        {
            // Sort sets the display order; rows that share a Sort value come back in no fixed
            // order.
            sql = "select * from zp_Link order by Sort";
            SqlDataAdapter Da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            Da.Fill(ds);
            // Fill opens and closes the connection itself when it starts closed, so disposing the
            // adapter is the only cleanup left.
            Da.Dispose();
            List<Mzp_Link> list = new List<Mzp_Link>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Mzp_Link model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zp_Link(");
            strSql.Append("L_Name,L_Http,ImgUrl,IsIndex,Sort)");
            strSql.Append(" values (");
            strSql.Append("@L_Name,@L_Http,@ImgUrl,@IsIndex,@Sort)");
            // The appended select runs in the same batch and returns the new row's identity, so
            // the first cell of Query's first table is the id Add returns.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@L_Name", SqlDbType.VarChar,200),
					new SqlParameter("@L_Http", SqlDbType.VarChar,300),
					new SqlParameter("@ImgUrl", SqlDbType.VarChar,200),
					new SqlParameter("@IsIndex", SqlDbType.Int,4),
					new SqlParameter("@Sort", SqlDbType.Int,4)};
            parameters[0].Value = model.L_Name;
            parameters[1].Value = model.L_Http;
            parameters[2].Value = model.ImgUrl;
            parameters[3].Value = model.IsIndex;
            parameters[4].Value = model.Sort;

            // The identity comes back as a whole-number decimal, e.g. 42 prints as "42" and
            // int.Parse turns it into 42.
            int result = int.Parse(SqlHelper.Query(strSql.ToString(), parameters).Tables[0].Rows[0][0].ToString());
            return result;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Mzp_Link model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_Link set ");
            strSql.Append("L_Name=@L_Name,");
            strSql.Append("L_Http=@L_Http,");
            strSql.Append("ImgUrl=@ImgUrl,");
            strSql.Append("IsIndex=@IsIndex,");
            strSql.Append("Sort=@Sort");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID",SqlDbType.Int,4),
					new SqlParameter("@L_Name",SqlDbType.VarChar,200),
					new SqlParameter("@L_Http",SqlDbType.VarChar,300),
					new SqlParameter("@ImgUrl",SqlDbType.VarChar,200),
					new SqlParameter("@IsIndex",SqlDbType.Int,4),
					new SqlParameter("@Sort",SqlDbType.Int,4)};
            // ID only feeds the where clause, so an ID that matches no row changes nothing and the
            // method gives no sign of it.
            parameters[0].Value = model.ID;
            parameters[1].Value = model.L_Name;
            parameters[2].Value = model.L_Http;
            parameters[3].Value = model.ImgUrl;
            parameters[4].Value = model.IsIndex;
            parameters[5].Value = model.Sort;

            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from  zp_Link  where ID='{0}'", id);
            // An id with no matching row deletes nothing and the method returns quietly.
            SqlHelper.ExecuteSql(strSql.ToString());
        }		
		#endregion  BasicMethod
	}
}
