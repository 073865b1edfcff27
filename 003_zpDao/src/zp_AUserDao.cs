/*
 * Data access for an administrator back end over the zp_User table and the tables tied to a user,
 * such as basic info, resumes, companies, jobs and interviews. List methods fill a fresh DataSet
 * through a SqlDataAdapter built on the connection string held in con. Single-row reads and all
 * writes go through SqlHelper with SqlParameter values. Every method first assigns its statement
 * to the shared sql field, so no call depends on another having run before it. Delete_User is the
 * one method that builds SQL text from its argument, and it checks the argument with IsIdList
 * first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Job.DBUtility;
using zp_Model;
namespace zp_Dao
{
    /// <summary>
    /// 管理员后台.
    /// </summary>
    public class zp_AUserDao
    {
        /// <summary>
        /// Scratch holder for the statement being run; each method overwrites it before use, so
        /// between calls it only holds the last statement.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Read once when the object is created; only the SqlDataAdapter methods use it, while
        /// SqlHelper calls are not given this value.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();

        public DataSet GetResumeByUser(string user_ID)
        {
            // The query has no per-user condition, so every account whose user_type is not 2 is
            // returned whatever user_ID is passed.
            sql = "select user_ID,user_Email, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User where user_type!=2";

            // Fill opens and closes the connection itself when it is closed, so no explicit Open
            // or Close is needed around it.
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_User");
            da.Dispose();
            return ds;
        }

        public DataSet GetResumePerByUser(string user_ID)
        {
            // Same columns as GetResumeByUser but limited to user_type 1; the user_ID argument
            // does not enter the query.
            sql = "select user_ID,user_Email, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User where user_type=1 ";

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_User");
            da.Dispose();
            return ds;
        }
        public zp_UserBasicInfo Select_UserBasicInfo(string userid)
        {
            zp_UserBasicInfo UserBasicInfo = new zp_UserBasicInfo();
            sql = "select ub_ID,user_ID,ub_Name,ub_Sex,ub_MarryState,"
                + "ub_Birthday,ub_Hight,ub_Country,mz_ID,city_CodeJZ,city_CodeHK,"
                + "cer_ID,ub_Certificate,qua_ID,ub_GraduationTime,pol_ID,"
                + "con1_ID,ub_ContactNumber1,con2_ID1,ub_ContactNumber2,"
                + "con2_ID2,ub_ContactNumber3,ub_Address,ub_Postcode,ub_HomePage "
                + "from zp_UserBasicInfo where user_ID=@user_ID";
            // At most one row is expected for a user_ID; only the first row is read.
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", userid));
            try
            {
            // When no row matches, the new object is returned with every property left at its
            // default value.
            if (dr.Read())
            {
                // A NULL column reads as an empty string, and Convert.ToInt32 of an empty string
                // throws FormatException, so every integer column here must hold a value; the
                // finally block still closes the reader when that happens.
                UserBasicInfo.Ub_ID = System.Convert.ToInt32(dr["ub_ID"].ToString());
                UserBasicInfo.User_ID = System.Convert.ToInt32(dr["user_ID"].ToString());
                UserBasicInfo.Ub_Name = dr["ub_Name"].ToString();
                UserBasicInfo.Ub_Sex = System.Convert.ToInt32(dr["ub_Sex"].ToString());
                UserBasicInfo.Ub_MarryState = System.Convert.ToInt32(dr["ub_MarryState"].ToString());
                // The birthday passes through its string form, so it has to parse under the
                // current culture.
                UserBasicInfo.Ub_Birthday = Convert.ToDateTime(dr["ub_Birthday"].ToString());
                UserBasicInfo.Ub_Hight = dr["ub_Hight"].ToString();
                UserBasicInfo.Ub_Contry = dr["ub_Country"].ToString();
                UserBasicInfo.Mz_ID = System.Convert.ToInt32(dr["mz_ID"].ToString());
                UserBasicInfo.City_CodeJZ = System.Convert.ToInt32(dr["city_CodeJZ"].ToString());
                UserBasicInfo.City_CodeHK = System.Convert.ToInt32(dr["city_CodeHK"].ToString());
                UserBasicInfo.Cer_ID = System.Convert.ToInt32(dr["cer_ID"].ToString());
                UserBasicInfo.Ub_Certificate = dr["ub_Certificate"].ToString();
                UserBasicInfo.Qua_ID = System.Convert.ToInt32(dr["qua_ID"].ToString());
                UserBasicInfo.Ub_GraduationTime = dr["ub_GraduationTime"].ToString();
                UserBasicInfo.Pol_ID = System.Convert.ToInt32(dr["pol_ID"].ToString());
                UserBasicInfo.Con1_ID = System.Convert.ToInt32(dr["con1_ID"].ToString());
                UserBasicInfo.Ub_ContactNumber1 = dr["ub_ContactNumber1"].ToString();
                UserBasicInfo.Con2_ID1 = System.Convert.ToInt32(dr["con2_ID1"].ToString());
                UserBasicInfo.Ub_ContactNumber2 = dr["ub_ContactNumber2"].ToString();
                UserBasicInfo.Con2_ID2 = System.Convert.ToInt32(dr["con2_ID2"].ToString());
                UserBasicInfo.Ub_ContactNumber3 = dr["ub_ContactNumber3"].ToString();
                UserBasicInfo.Ub_Postcode = dr["ub_Postcode"].ToString();
                UserBasicInfo.Ub_Address = dr["ub_Address"].ToString();
                UserBasicInfo.Ub_HomePage = dr["ub_HomePage"].ToString();
                // Keeps a date-only text copy in year-month-day form, with no time part, alongside
                // the DateTime value.
                UserBasicInfo.Ub_BirthdayStr = UserBasicInfo.Ub_Birthday.ToString("yyyy-MM-dd");
            }
            }
            finally
            {
                // Runs whether reading succeeded or threw, so the reader is always released.
                dr.Close();
                dr.Dispose();
            }
            return UserBasicInfo;
        }
        public DataSet GetAllUser()
        {
            // Differs from GetResumeByUser only by adding the role and lock columns.
            sql = "select user_ID,user_Email, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum,User_Role,User_IsLock from zp_User where user_type!=2";

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_User");
            da.Dispose();
            return ds;
        }
        public DataSet GetPersonalUser()
        {
            // User_type 0 accounts only; in SelectPerByCon below the same type is joined to
            // zp_UserBasicInfo.
            sql = "select user_ID,user_Email, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum,User_IsLock,User_Role from zp_User where user_type=0 ";

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_User");
            da.Dispose();
            return ds;
        }

        public DataSet GetCompanyUser()
        {
            // User_type 1 accounts only; SelectComByCon below joins this same type to company
            // data.
            sql = "select user_ID,user_Email, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum,User_IsLock,User_Role from zp_User where user_type=1 ";

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_User");
            da.Dispose();
            return ds;
        }

        public zp_User GetUserAllInfo(string userID)
        {
            zp_User user = new zp_User();
            sql = "select user_ID,user_Email,user_IsOpen,user_Name,user_Pwd,user_Type,"
                + "user_RegistTime,user_LastLoginTime,user_LoginNum,User_IsLock,User_Role "
                + "from zp_User "
                + "where user_ID=@user_ID ";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", userID));
            // If the ID matches no row, a zp_User with default values is returned instead of null,
            // so callers cannot tell "not found" from the return value alone.
            if (dr.Read())
            {
                user.User_ID = System.Convert.ToInt32(dr["user_ID"].ToString());
                user.User_Email = dr["user_Email"].ToString();
                user.User_IsOpen = System.Convert.ToInt32(dr["user_IsOpen"].ToString());
                user.User_Name = dr["user_Name"].ToString();
                user.User_Pwd = dr["user_Pwd"].ToString();
                user.User_Type = System.Convert.ToInt32(dr["user_Type"].ToString());
                user.User_RegistTime = dr["user_RegistTime"].ToString();
                user.User_LastLoginTime = dr["user_LastLoginTime"].ToString();
                user.User_LoginNum = System.Convert.ToInt32(dr["user_LoginNum"].ToString());
                user.User_IsLock = Convert.ToInt32(dr["User_IsLock"].ToString());
                // User_Role may be NULL, which reads as an empty string; in that case the property
                // keeps its default instead of Convert.ToInt32 throwing.
                if (dr["User_Role"].ToString() != "")
                {
                    user.User_Role = Convert.ToInt32(dr["User_Role"].ToString());
                }
            }
            dr.Close();
            dr.Dispose();
            return user;
        }

        /// <summary>
        /// 重置帐户密码
        /// </summary>
        /// <param name="user_ID">帐户ID</param>
        /// <param name="pwd">新密码</param>        
        /// <returns>操作成功，否则返回false</returns>
        public bool ResetPassword(string user_ID, string pwd)
        {
            sql = "update zp_User set user_Pwd=@user_Pwd"
                + " where user_ID=@user_ID";
            SqlParameter[] sqlParams ={
                                            new SqlParameter("@user_Pwd",pwd),
                                            new SqlParameter("@user_ID",user_ID)                   
                                    };
            // True when at least one row was updated; an unknown user_ID gives false. The pwd
            // value is written exactly as passed in.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sqlParams) > 0;
        }

        /// <summary>
        /// 锁定帐户
        /// </summary>
        /// <param name="id">帐户ID</param>
        /// <param name="sty">锁定状态</param>
        /// <returns>操作成功，否则返回false</returns>
        public bool IsLock(string id, string sty)
        {
            // The lock value in sty is stored as given, with no check of its range here.
            sql = "update zp_User set User_IsLock=@sty where user_ID=@id";
            SqlParameter[] sqlParams ={
                                            new SqlParameter("@sty",sty),
                                            new SqlParameter("@id",id)
                                    };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sqlParams) > 0;
        }

        private static bool IsIdList(string ids)
        {
            // Accepts only comma-separated integers with optional minus signs and spaces: " 3, -5
            // ,12" passes, while "3,", "" and null fail. Delete_User relies on this to keep its IN
            // lists made of numbers only.
            return ids != null && Regex.IsMatch(ids, @"^\s*-?\d+\s*(,\s*-?\d+\s*)*$");
        }

        /// <summary>
        /// 删除帐户
        /// </summary>
        /// <param name="user_ID">帐户ID</param>
        /// <returns>操作成功，否则返回false</returns>
        public bool Delete_User(string user_ID)
        {
            // Input that is not an ID list returns false before any statement runs.
            if (!IsIdList(user_ID))
            {
                return false;
            }

            bool flag = false;
            try
            {
                // The checked list is spliced into each IN clause, so one call removes several
                // accounts: "3,5" deletes users 3 and 5 from every table below. The @user_ID
                // parameter passed with each statement does not appear in the SQL text.
                sql = "delete zp_User where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_UserBasicInfo where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_Resume where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_JobStow where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_JobApply where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_JobLetter where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_Photo where  user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_Education where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_ResumeJobExperience where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_ResumeLanguage where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_CompanyResume where puser_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                // Interviews are matched on Person_ID with InType 0 here and on Company_ID with
                // InType 1 further down, so the same ID list clears both sides of zp_Interview.
                sql = "delete zp_Interview where Person_ID in (" + user_ID + ") and InType=0";
                SqlHelper.ExecuteSql(sql);
                
                // Company-side tables are cleared with the same list, whatever the type of each
                // account; zp_JobApply and zp_JobStow are therefore cleared both by user_ID above
                // and by cuser_ID below.
                sql = "delete zp_Company where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_ReleaseJob where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_CompanyResume where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_JobApply where cuser_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_JobStow where cuser_ID in (" + user_ID + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
                sql = "delete zp_RoleIsCount where user_ID in (" + user_ID + ")";
                SqlHelper.ExecuteSql(sql);
                sql = "delete zp_Interview where Company_ID in (" + user_ID + ")  and InType=1";
                SqlHelper.ExecuteSql(sql);
                // Reached only when every statement ran without a SqlException.
                flag = true;

            }
            catch (SqlException)
            {
                // Each delete is a separate call, and this method does not undo the ones that ran
                // before the failure, so a false result can leave some tables already cleared.
                flag = false;
            }
            return flag;
        }

        public DataSet SelectPerByCon()
        {
            // The inner join keeps only personal users (type 0) that have a zp_UserBasicInfo row,
            // newest registrations first; accounts without basic info are left out.
            sql = "select zp_User.user_ID,b.ub_name,user_RegistTime, user_Name,user_Type,ub_Sex,ub_Birthday,qua_ID,User_IsLock " +
                "from zp_User,zp_UserBasicInfo b where user_type=0 and b.user_ID=zp_User.user_ID order by user_RegistTime desc";

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();
            return ds;
        }
        public DataSet SelectPerByCon(string key)
        {
            sql = "select zp_User.user_ID,b.ub_name,user_RegistTime,"+
	            "user_Name,user_Type,ub_Sex,ub_Birthday,qua_ID,User_IsLock "+
                "from zp_User,zp_UserBasicInfo b where user_type=0 and b.user_ID=zp_User.user_ID "
                + "and (user_Name like @key or b.ub_name like @key) "
                + "order by user_RegistTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            // The key is wrapped in % on both sides, so it matches anywhere in the login name or
            // real name; % or _ inside the key also act as wildcards, and a null key becomes "%%",
            // which matches every non-null value.
            da.SelectCommand.Parameters.AddWithValue("@key", "%" + key + "%");
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();
            return ds;
        }

        public DataSet SelectComByCon()
        {
            // A company user shows up only if it has a zp_Company row and its User_Role matches a
            // zp_CompanyConfig ID, so users with a NULL role are excluded.
            sql = "select zp_User.user_ID,c.com_name,c.com_ID,c.com_TJ,c.com_People,"+
	            "user_Name,user_Type,user_RegistTime,user_LastLoginTime,"+
	            "user_LoginNum,User_IsLock,User_Role,d.UserType,User_BeginTim,User_EndTim,c.Status "+
            "from zp_User,zp_Company c,zp_CompanyConfig d where user_type=1 "+
            "and c.user_ID=zp_User.user_ID and d.ID=zp_User.User_Role  order by user_registtime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();
            return ds;
        }

        public DataSet SelectComByCon(string key)
        {
            sql = "select zp_User.user_ID,c.com_name,c.com_ID,c.com_TJ,c.com_People," +
	            "user_Name,user_Type,user_RegistTime,user_LastLoginTime," +
	            "user_LoginNum,User_IsLock,User_Role,d.UserType,User_BeginTim,User_EndTim,c.Status " +
                "from zp_User,zp_Company c,zp_CompanyConfig d where user_type=1 " +
                "and c.user_ID=zp_User.user_ID and d.ID=zp_User.User_Role " +
                "and (user_Name like @key or c.com_name like @key or c.com_Phone like @key or c.com_Address  like @key )  "
                + "order by user_registtime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            // Same wrapping as the personal search, applied to login name, company name, phone and
            // address.
            da.SelectCommand.Parameters.AddWithValue("@key", "%" + key + "%");
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();
            return ds;
        }         

        /// <summary>
        /// 根据企业服务到期时间查找相关企业
        /// </summary>
        /// <param name="day">距离到期日天数</param>       
        /// <returns></returns>
        public DataSet SelectComByConDay(string day)
        {
            // Both sides are cut to the first ten characters of style 20 (yyyy-mm-dd), so times of
            // day are ignored and the text comparison orders by date. Example with @day = -7: an
            // end date 5 days ahead shifts to 2 days ago and is selected, while one 10 days ahead
            // shifts to 3 days ahead and is not. A positive @day instead selects services that
            // ended at least that many days ago.
            sql = "select zp_User.user_ID,c.com_name,c.com_ID,c.com_TJ,c.com_People," +
                "user_Name,user_Type,user_RegistTime,user_LastLoginTime," +
                "user_LoginNum,User_IsLock,User_Role,d.UserType,User_BeginTim,User_EndTim,c.Status " +
                "from zp_User,zp_Company c,zp_CompanyConfig d where user_type=1 " +
                "and c.user_ID=zp_User.user_ID and d.ID=zp_User.User_Role " +
                "and convert(varchar(10),DATEADD(Day,@day,User_EndTim),20)<=convert(varchar(10),getdate(),20) " +
                " order by User_EndTim desc";
                                           

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            // The day count is passed as the string received, and SQL Server must convert it to a
            // number for DATEADD.
            da.SelectCommand.Parameters.AddWithValue("@day", day);
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 更新登录信息
        /// </summary>
        /// <param name="user_ID">帐户ID</param>
        /// <returns>操作成功，否则返回false</returns>
        public bool Update_Login(string user_ID)
        {
            // This local sql hides the shared field. The count is raised inside the UPDATE itself,
            // so no read of the old value is needed in this code.
            string sql = "update zp_User set user_LastLoginTime=@user_LastLoginTime,user_LoginNum=user_LoginNum+1 where user_ID=@user_ID";
            SqlParameter[] sqlParams ={
                                            new SqlParameter("@user_ID",user_ID),
                                            new SqlParameter("@user_LastLoginTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                     };
            // False when no row has that user_ID.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sqlParams) > 0;
        }

        /// <summary>
        /// 判断用户名是否存在
        /// </summary>
        /// <param name="name">用户名</param>
        /// <returns>返回ture 表示已经存在 false 为不存在</returns>
        public Boolean User_Repeat(string name)
        {

            sql = "select user_ID from zp_User where user_Name=@user_Name";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_Name", name));

            // Any matching row means the name is taken; only its presence is checked, not how many
            // rows match.
            if (dr.Read())
            {
                dr.Close();
                dr.Dispose();
                return true;
            }
            dr.Close();
            dr.Dispose();
            return false;

        }
        /// <summary>
        /// 用户更新
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <param name="roleid">角色类型</param>
        /// <param name="btim">送会开始日期</param>
        /// <param name="etim">送会结束日期</param>
        /// <returns>操作成功，否则返回false</returns>
        public Boolean Update(string userid, string roleid, string btim,string etim)
        {
            sql = "update zp_User set User_Role=@roleid" +
                ",User_BeginTim=@btim" +
                ",User_EndTim=@etim" +
                " where user_ID=@userid";
            // Null dates are replaced by empty strings because a SqlParameter whose Value is C#
            // null is treated as not supplied and the command would fail.
            SqlParameter[] sqlParams ={
                                            new SqlParameter("@roleid",roleid),
                                            new SqlParameter("@btim",btim ?? ""),
                                            new SqlParameter("@etim",etim ?? ""),
                                            new SqlParameter("@userid",userid)
                                    };
            // The count decides the result: 0 when no user has that ID, giving false.
            int i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sqlParams);
            if (i > 0)
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 审核企业用户
        /// </summary>
        /// <param name="userid">帐户ID</param>
        /// <returns>操作成功，否则返回false</returns>
        public Boolean UpdateAudit(string userid)
        {
            sql = "update zp_Company set Status=1 where user_ID=@user_ID";
            // Marks the user's company rows as audited with Status 1; a user without a zp_Company
            // row gives false.
            int i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", userid));
            if (i > 0)
            {
                return true;
            }
            else
                return false;
        }
    }

}
