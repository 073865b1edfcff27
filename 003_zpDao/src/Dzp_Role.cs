/*
 * Reads and writes rows of zp_Role, each holding a role name and its RoleMenu text. Get(int) and
 * GetList map rows through Get(DataRow); Dzp_Admin calls Get(int) to fill in role names, and
 * Dzp_Menu reads RoleMenu itself as a comma-separated list of menu IDs. Add, Update and Delete go
 * through SqlHelper with typed parameters, and Getds returns the raw DataSet instead of models.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Job.DBUtility;
namespace zp_Dao
{
    /// <summary>
    /// 数据访问类:Dzp_Role
    /// </summary>
    public partial class Dzp_Role
    {
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();

        public Dzp_Role()
        { }
         /// <summary>
         /// ID is parsed with int.Parse, while RoleName and RoleMenu are copied as text, so NULL
         /// becomes an empty string.
         /// </summary>
         public zp_Model.Mzp_Role Get(DataRow dr)
        {
            zp_Model.Mzp_Role model = new zp_Model.Mzp_Role();
            model.ID = int.Parse(dr["ID"].ToString());
            model.RoleName = dr["RoleName"].ToString();
            model.RoleMenu = dr["RoleMenu"].ToString();
            return model;
        }
        /// <summary>
        /// Returns null when no role has this ID, which Dzp_Admin.Get turns into an empty role
        /// name.
        /// </summary>
        public zp_Model.Mzp_Role Get(int id)
        {
           StringBuilder strSql=new StringBuilder();
           strSql.AppendFormat("select * from zp_Role where ID={0}", id);
            DataTable tab = SqlHelper.Query(strSql.ToString()).Tables[0];
            if (tab.Rows.Count > 0)
            {
                return Get(tab.Rows[0]);
            }
            else
                return null;
        }
        /// <summary>
        /// Unlike Get(int), this fills through its own SqlDataAdapter and the con field rather than
        /// SqlHelper.
        /// </summary>
        public System.Collections.Generic.List<zp_Model.Mzp_Role> GetList()
        {
            sql = "select * from zp_Role";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            System.Collections.Generic.List<zp_Model.Mzp_Role> list = new System.Collections.Generic.List<zp_Model.Mzp_Role>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add( zp_Model.Mzp_Role model)
        {
            // The trailing select @@IDENTITY returns the new key as the first cell of the first
            // table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zp_Role(");
            strSql.Append("RoleName,RoleMenu)");
            strSql.Append(" values (");
            strSql.Append("@RoleName,@RoleMenu)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@RoleName", SqlDbType.VarChar,100),
					new SqlParameter("@RoleMenu", SqlDbType.VarChar,2000)};
            parameters[0].Value = model.RoleName;
            parameters[1].Value = model.RoleMenu;
            DataSet ds=SqlHelper.Query(strSql.ToString(), parameters);
            // When the batch yields no row the method returns 0; otherwise the first cell is
            // converted to int.
            if (ds.Tables[0].Rows.Count == 0)
                return 0;
            else
                return System.Convert.ToInt32(ds.Tables[0].Rows[0][0]);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update( zp_Model.Mzp_Role model)
        {
            // Name and menu list are both overwritten for the role with model.ID; @Id sits first
            // in the array so the index assignments below line up.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_Role set ");
            strSql.Append("RoleName=@RoleName,");
            strSql.Append("RoleMenu=@RoleMenu");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@RoleName", SqlDbType.VarChar,100),
					new SqlParameter("@RoleMenu", SqlDbType.VarChar,2000)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.RoleName ;
            parameters[2].Value = model.RoleMenu;
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int Id)
        {

            // Only the role row is removed here; zp_Admin rows whose RoleId pointed at it are not
            // touched, and if they remain, Dzp_Admin.Get gives them an empty role name.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from zp_Role ");
            strSql.Append(" where Id=@Id ");
					SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

            SqlHelper.ExecuteSql(strSql.ToString(),parameters);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet Getds()
        {
           // Same rows as GetList, returned as a DataSet without mapping.
           StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM zp_Role ");
            return SqlHelper.Query(strSql.ToString());
        }
    }
}
