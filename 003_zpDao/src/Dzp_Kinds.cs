/*
 * Reads and writes the zp_Kinds table of named kinds, each with a TypeName grouping, a FatherId
 * and an IdDesc sort value. List readers fill a DataSet through a SqlDataAdapter on the connection
 * string held in con, then either return it raw or convert each row with Get(DataRow). Single-row
 * reads and all writes go through SqlHelper instead. Each adapter-based method overwrites the
 * shared sql field before building its adapter, so the field holds only the last query text.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using Job.DBUtility;//Please add references
using Job.Common;
using zp_Model;//Please add references
using System.Data.OleDb;
namespace zp_Dao
{
    /// <summary>
    /// 数据访问类:Dzp_Kinds
    /// </summary>
    public class Dzp_Kinds
    {
        /// <summary>
        /// Query text of the most recent list read; each method reassigns it before use.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Read once when the instance is created; used only by the SqlDataAdapter methods.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();
        public Dzp_Kinds()
        { }
        /// <summary>
        /// ID, IdDesc and FatherId use int.Parse directly, so a null or non-numeric value in any of
        /// them throws. The two text columns fall back to an empty string.
        /// </summary>
        public Mzp_Kinds Get(DataRow dr)
        {
            Mzp_Kinds model = new Mzp_Kinds();
            model.ID = int.Parse(dr["ID"].ToString());
            model.KindName = string.IsNullOrEmpty(dr["KindName"].ToString()) ? "" : dr["KindName"].ToString();
            model.TypeName = string.IsNullOrEmpty(dr["TypeName"].ToString()) ? "" : dr["TypeName"].ToString();
            model.IdDesc = int.Parse(dr["IdDesc"].ToString());
            model.FatherId = int.Parse(dr["FatherId"].ToString());
            return model;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Mzp_Kinds Get(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select * from zp_Kinds where ID={0}", id);
            DataTable ds = SqlHelper.Query(strSql.ToString()).Tables[0];
            if (ds.Rows.Count > 0)
            {
                return Get(ds.Rows[0]);
            }
            else
                return null;
        }


        /// <summary>
        /// 得到数据列表
        /// </summary>
        public List<Mzp_Kinds> GetList()
        {
            // Sorted by IdDesc ascending, unlike GetList(string), which returns rows in whatever
            // order the server gives.
            sql = "select * from zp_Kinds order by IdDesc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            // Fill opens and closes the connection itself when it is not already open, so no
            // explicit Open is needed.
            sda.Fill(ds);
            sda.Dispose();
            List<Mzp_Kinds> list = new List<Mzp_Kinds>();
            foreach (DataRow item in ds.Tables[0].Rows)
            {
                list.Add(Get(item));
            }
            return list;
        }

        /// <summary>
        /// 得到数据列表
        /// </summary>
        public List<Mzp_Kinds> GetList(string TypeName)
        {
            sql = "select * from zp_Kinds where TypeName=@TypeName";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            // A null TypeName is sent as an empty string, so it matches rows whose TypeName is
            // empty, not rows where it is null.
            sda.SelectCommand.Parameters.AddWithValue("@TypeName", TypeName ?? "");
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            List<Mzp_Kinds> list = new List<Mzp_Kinds>();
            foreach (DataRow item in ds.Tables[0].Rows)
            {
                list.Add(Get(item));
            }
            return list;
        }
        /// <summary>
        /// Returns the same rows as GetList(), but unsorted and left as a DataSet for callers that
        /// bind the table directly.
        /// </summary>
        public DataSet GetdsList()
        {
            sql = "select * from zp_Kinds";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            return ds;
        }


        /// <summary>
        /// Rows are ordered by IdDesc, and a null TypeName is treated as in GetList(string).
        /// </summary>
        public DataSet GetdsList(string TypeName)
        {
            sql = "select * from zp_Kinds where TypeName=@TypeName order by IdDesc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@TypeName", TypeName ?? "");
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            return ds;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Mzp_Kinds model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zp_Kinds(");
            strSql.Append("KindName,FatherId,TypeName,IdDesc)");
            strSql.Append(" values (");
            strSql.Append("@KindName,@FatherId,@TypeName,@IdDesc)");
            // The second statement in the same batch returns the identity created by the insert.
            // It is read below from the first cell of the first table.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@KindName", SqlDbType.VarChar,100),
					new SqlParameter("@FatherId", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.VarChar,255),
					new SqlParameter("@IdDesc", SqlDbType.Int,4)};
            parameters[0].Value = model.KindName;
            parameters[1].Value = model.FatherId;
            parameters[2].Value = model.TypeName;
            parameters[3].Value = model.IdDesc;

            // E.g. a new row with identity 57 gives a cell printing as "57", which is returned as
            // 57.
            int result = int.Parse(SqlHelper.Query(strSql.ToString(), parameters).Tables[0].Rows[0][0].ToString());
            return result;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Mzp_Kinds model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_Kinds set ");
            strSql.Append("KindName=@KindName,");
            strSql.Append("FatherId=@FatherId,");
            strSql.Append("TypeName=@TypeName,");
            strSql.Append("IdDesc=@IdDesc");
            strSql.Append(" where ID=@ID ");
            // Values below are set by index into this array, so @ID at index 0 must stay aligned
            // with model.ID.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@KindName", SqlDbType.VarChar,100),
					new SqlParameter("@FatherId", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.VarChar,255),
					new SqlParameter("@IdDesc", SqlDbType.Int,4)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.KindName;
            parameters[2].Value = model.FatherId;
            parameters[3].Value = model.TypeName;
            parameters[4].Value = model.IdDesc;

            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // The id is written into the statement as a quoted literal, e.g. 7 gives where ID='7'.
            strSql.AppendFormat("delete from  zp_Kinds  where ID='{0}'", id);
            SqlHelper.ExecuteSql(strSql.ToString());
        }
    }
}
