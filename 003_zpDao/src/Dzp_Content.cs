/*
 * Maps zp_Content rows to Mzp_Content objects, and reads, inserts and updates them. Single reads
 * go through SqlHelper.Query and the full list through a SqlDataAdapter. Both reuse Get(DataRow),
 * so column parsing lives in one place.
 */
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using Job.Common;
using Job.DBUtility;
using zp_Model;


namespace zp_Dao
{
	/// <summary>
	/// 数据访问类:Dzp_Content
	/// </summary>
	public class Dzp_Content
	{
        /// <summary>
        /// Query text for GetList, overwritten on each call.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Read once when the instance is built and used only by GetList; the other methods reach
        /// the database through SqlHelper instead.
        /// </summary>
        string con = GetConnectionStringDao.GetConn();
        public Dzp_Content()
		{}
        
        //获取实体
        public Mzp_Content Get(DataRow dr)
        {
            Mzp_Content info = new Mzp_Content();
            // ID and Con_Type are parsed from the column text, so a NULL in either column gives an
            // empty string and int.Parse throws FormatException.
            info.ID =int.Parse(dr["ID"].ToString());
            info.Con_Content = dr["Con_Content"].ToString();
            info.Con_Type = int.Parse(dr["Con_Type"].ToString());
            return info;
        }
        //根据ID获取对象
        public Mzp_Content Get(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // The id is an int, so formatting it straight into the text can only yield digits and
            // a minus sign.
            strSql.AppendFormat("select * from zp_Content where ID={0}",id);
            DataTable dt = SqlHelper.Query(strSql.ToString()).Tables[0];
            // No matching row gives null rather than an empty object.
            if (dt.Rows.Count > 0)
            {
                return Get(dt.Rows[0]);
            }
            return null;
        }

        public List<Mzp_Content> GetList()
        {
            sql = "select * from zp_Content";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();
            List<Mzp_Content> list = new List<Mzp_Content>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Mzp_Content model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update zp_Content set ");
			strSql.Append("Con_Content=@Con_Content");
			// Rows are matched by Con_Type, not ID, so every row sharing that type gets the same
			// text; with two rows of Con_Type 3, both change.
			strSql.Append(" where Con_Type=@Con_Type ");
			SqlParameter[] parameters = {
					new SqlParameter("@Con_Content", SqlDbType.Text),
					new SqlParameter("@Con_Type", SqlDbType.Int,4)};
			parameters[0].Value = model.Con_Content;
			parameters[1].Value = model.Con_Type;
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
		}

        public void Add(Mzp_Content model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into zp_Content(");
			strSql.Append("Con_Content,Con_Type)");
			strSql.Append(" values (");
			strSql.Append("@Con_Content,@Con_Type)");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@Con_Content", SqlDbType.Text),
					new SqlParameter("@Con_Type", SqlDbType.Int,4)};
			parameters[0].Value = model.Con_Content;
			parameters[1].Value = model.Con_Type;
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
		}
	}
}
