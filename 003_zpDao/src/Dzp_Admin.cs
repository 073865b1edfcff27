/*
 * Reads and writes rows of the zp_Admin table, turning each row into a zp_Model.Mzp_Admin through
 * Get(DataRow), which Get(int) and GetList share. Get(DataRow) also looks up the row's role
 * through Dzp_Role.Get(int), so each mapped admin costs one extra query. Login and old-password
 * checks match AdminLogin and AdminPass together through parameters, while the small Update
 * overloads each change one column of the rows found by AdminLogin. The sql field only holds the
 * text of the latest query built by whichever method ran last.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Job.DBUtility;

namespace zp_Dao
{
    /// <summary>
    /// 数据访问类:Dzp_Admin
    /// </summary>
    public partial class Dzp_Admin
    {
        /// <summary>
        /// Overwritten by each method that uses it before the query runs, so no value carries over
        /// from one call to the next.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Read once per instance; only GetList uses it directly, the other methods reach the
        /// database through SqlHelper.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();

        public Dzp_Admin()
        { }
        /// <summary>
        /// ID, AdminCount and RoleId go through int.Parse, so a NULL (which ToString turns into an
        /// empty string) or non-numeric value in any of them throws FormatException; AdminDate is
        /// set only when its text is not empty, so a NULL date leaves the model's default.
        /// </summary>
        public zp_Model.Mzp_Admin Get(DataRow dr)
        {
            zp_Model.Mzp_Admin model = new zp_Model.Mzp_Admin();
            model.ID = int.Parse(dr["ID"].ToString());
            if (!string.IsNullOrEmpty(dr["AdminDate"].ToString()))
                model.AdminDate = DateTime.Parse(dr["AdminDate"].ToString());
            model.AdminCount = int.Parse(dr["AdminCount"].ToString());
            model.AdminIp = dr["AdminIp"].ToString();
            model.RoleId = int.Parse(dr["RoleId"].ToString());
            model.AdminLogin = dr["AdminLogin"].ToString();
            model.AdminPass = dr["AdminPass"].ToString();
            model.AdminName = dr["AdminName"].ToString();

            // A role ID with no zp_Role row gives an empty Role string rather than null.
            Dzp_Role dl = new Dzp_Role();
            var m = dl.Get(int.Parse(dr["RoleId"].ToString()));
            model.Role = m == null ? "" : m.RoleName;
            return model;
        }
        /// <summary>
        /// Returns the mapped row whose ID equals id, or null when no row matches; only the first
        /// row is used.
        /// </summary>
        public zp_Model.Mzp_Admin Get(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select * from zp_Admin where ID={0}", id);
            DataTable tab = SqlHelper.Query(strSql.ToString()).Tables[0];
            if (tab.Rows.Count > 0)
            {
                return Get(tab.Rows[0]);
            }
            else
                return null;
        }
        /// <summary>
        /// One fill loads the whole table, then each row is mapped, so n admins cost one table
        /// query plus n role lookups.
        /// </summary>
        public System.Collections.Generic.List<zp_Model.Mzp_Admin> GetList()
        {
            sql = "select * from zp_Admin";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            System.Collections.Generic.List<zp_Model.Mzp_Admin> list = new System.Collections.Generic.List<zp_Model.Mzp_Admin>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
        //用户登陆
        public zp_Model.Mzp_Admin User_Login(zp_Model.Mzp_Admin u)
        {
            // The result is never null: when no row matches, the caller gets a fresh model whose
            // fields keep their defaults, so a failed login has to be recognised by its ID, not by
            // null.
            zp_Model.Mzp_Admin ad = new zp_Model.Mzp_Admin();
            // Only ID, AdminName, AdminLogin and RoleId are read, so AdminPass, AdminDate,
            // AdminCount, AdminIp and Role stay unset on the returned model; top 1 keeps one row
            // if several share this login and password.
            sql = "select top 1 ID,AdminName,AdminLogin,RoleId from zp_Admin where AdminLogin=@user_Name and AdminPass=@user_Pwd";
            SqlParameter[] par = { 
                                      new SqlParameter("@user_Name",u.AdminLogin),
                                      new SqlParameter("@user_Pwd",u.AdminPass)

                                  };
            // The reader is closed and disposed after the single Read on both the found and the
            // not-found path.
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, par);
            if (dr.Read())
            {
                ad.ID = Convert.ToInt32(dr["ID"].ToString());
                ad.AdminLogin = dr["AdminLogin"].ToString();
                ad.RoleId = Convert.ToInt32(dr["RoleId"].ToString());
                ad.AdminName = dr["AdminName"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return ad;
        }
        //检查用户名是否重复
        public bool User_Repeat(string name)
        {
            // True when at least one row already has this AdminLogin; only the first row is read.
            sql = "select ID from zp_Admin where AdminLogin=@user_Name";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text,
                                          new SqlParameter("@user_Name", name));
            bool found = dr.Read();
            dr.Close();
            dr.Dispose();
            return found;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(zp_Model.Mzp_Admin model)
        {
            // AdminDate, AdminCount and AdminIp are not part of the insert, so a new row gets
            // whatever the table supplies for them.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zp_Admin(");
            strSql.Append("AdminName,AdminPass,AdminLogin,RoleId)");
            strSql.Append(" values (");
            strSql.Append("@AdminName,@AdminPass,@AdminLogin,@RoleId)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AdminName", SqlDbType.VarChar,500),
					new SqlParameter("@AdminPass", SqlDbType.VarChar,500),
					new SqlParameter("@AdminLogin", SqlDbType.VarChar,500),
					new SqlParameter("@RoleId", SqlDbType.Int,4)};
            // Values are set by index, so these positions must stay in step with the array above.
            parameters[0].Value = model.AdminName;
            parameters[1].Value = model.AdminPass;
            parameters[2].Value = model.AdminLogin;
            parameters[3].Value = model.RoleId;

            // The identity from the trailing select @@IDENTITY comes back as the first cell of the
            // first table and is parsed from its text; a value above int.MaxValue would throw
            // OverflowException.
            int ID = int.Parse(SqlHelper.Query(strSql.ToString(), parameters).Tables[0].Rows[0][0].ToString());
            return ID;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(zp_Model.Mzp_Admin sheet)
        {
            // Rewrites name, role and password for the row with sheet.ID and leaves AdminLogin as
            // it is; a null name or password is stored as an empty string and a null RoleId as 0.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_Admin set AdminName=@AdminName,RoleId=@RoleId,AdminPass=@AdminPass where ID=@ID");
            SqlParameter[] parameters = {
                    new SqlParameter("@AdminName", sheet.AdminName ?? ""),
                    new SqlParameter("@RoleId", sheet.RoleId ?? 0),
                    new SqlParameter("@AdminPass", sheet.AdminPass ?? ""),
                    new SqlParameter("@ID", sheet.ID)};
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        //更改密码
        public void Update(string pass, string loginname)
        {
            // Sets the password on every row with this login; a null login becomes an empty string
            // and so only matches rows whose AdminLogin is empty.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_Admin set AdminPass=@AdminPass where AdminLogin=@AdminLogin");
            SqlParameter[] parameters = {
                    new SqlParameter("@AdminPass", pass ?? ""),
                    new SqlParameter("@AdminLogin", loginname ?? "")};
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        //更改登陆时间
        public void Update(DateTime dtm, string loginname)
        {
            // The login time is stored against the login name, not the ID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_Admin set AdminDate=@AdminDate where AdminLogin=@AdminLogin");
            SqlParameter[] parameters = {
                    new SqlParameter("@AdminDate", dtm),
                    new SqlParameter("@AdminLogin", loginname ?? "")};
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        //更改登陆次数字段
        public void Update(string loginname)
        {
            StringBuilder strSql = new StringBuilder();
            // The increment happens inside the UPDATE itself, so two concurrent calls each add
            // one; a NULL AdminCount stays NULL, since NULL + 1 is NULL in SQL.
            strSql.Append("update zp_Admin set AdminCount=AdminCount+1 where AdminLogin=@AdminLogin");
            SqlParameter[] parameters = {
                    new SqlParameter("@AdminLogin", loginname ?? "")};
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        public void UpdateIp(string Ip, string loginname)
        {
            // Stores the given IP text for the rows with this login; null becomes an empty string.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_Admin set AdminIp=@AdminIp where AdminLogin=@AdminLogin");
            SqlParameter[] parameters = {
                    new SqlParameter("@AdminIp", Ip ?? ""),
                    new SqlParameter("@AdminLogin", loginname ?? "")};
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        //检查老密码是否正确
        public bool SelectOldPwd(string pwd, string loginname)
        {
            // Becomes true only when a row holds both this password and this login; unlike the
            // Update overloads, null arguments are passed on without being replaced by an empty
            // string.
            bool b = false;
            sql = "select AdminLogin from zp_Admin where AdminPass=@user_Pwd and AdminLogin=@AdminLogin";
            SqlParameter[] par = { 
                                      new SqlParameter("@user_Pwd",pwd),
                                      new SqlParameter("@AdminLogin",loginname)
                                  };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, par);
            if (dr.Read())
            {
                b = true;
            }
            dr.Close();
            dr.Dispose();
            return b;

        }
        //删除一条数据
        public void Delete(int id)
        {
              StringBuilder strSql = new StringBuilder();
            // The id is written into the text inside quotes, and SQL Server converts it back to a
            // number when comparing with ID, so '5' matches the row with ID 5.
            strSql.AppendFormat("delete from  zp_Admin  where ID='{0}'",id);
            SqlHelper.ExecuteSql(strSql.ToString());
        }
    }
}
