/*
 * Manages zp_User accounts: registration, login, duplicate checks, profile reads and single-field
 * updates. Most methods run one parameterized statement through SqlHelper and look only at the
 * first row returned. Company registration instead opens its own connection and runs four inserts
 * in one transaction, passing the new user ID and company ID along through @@IDENTITY. The lookup
 * methods return a new zp_User whose fields stay at their initial values when no row matches,
 * rather than null.
 */
using System;
using System.Linq;
using Job.DBUtility;
using zp_Model;
using System.Data.SqlClient;
using System.Data;
using Job.Common;
namespace zp_Dao
{
    public class zp_UserDao
    {

       
        /// <summary>
        /// Query text shared by the methods; each one assigns it before use.
        /// </summary>
        string sql = "";
        //注册
        public bool User_RegisterPer(zp_User user, out int UserId)
        {
            // The insert and "select @@IDENTITY" run as one batch, so the first cell of the result
            // is the new user's ID.
            sql = "insert into zp_User(user_Email,user_Name,user_Pwd,user_Type,user_RegistTime) values(@user_Email,@user_Name,@user_Pwd,@user_Type,@user_RegistTime);select @@IDENTITY";
            // The registration time is sent as text in the form yyyy-MM-dd HH:mm:ss, taken from
            // the local clock.
            SqlParameter[] SqlP = { new SqlParameter("@user_Email",user.User_Email), new SqlParameter("@user_Name", user.User_Name), new SqlParameter("@user_Pwd", user.User_Pwd),  new SqlParameter("@user_RegistTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), new SqlParameter("@user_Type", user.User_Type) };
            // Always returns true once this parse succeeds; database errors surface as exceptions
            // instead.
            UserId = int.Parse(Job.DBUtility.SqlHelper.Query(sql, SqlP).Tables[0].Rows[0][0].ToString());
            return true;
        }
        //公司注册
        public bool User_Register(zp_User user, zp_Company com, out int UserId)
        {
            // Uses its own connection rather than SqlHelper so that all four inserts share one
            // transaction. Their order matters: the company row needs the user ID, and the
            // zp_ComOpen row needs the company ID.
            SqlConnection con = new SqlConnection(GetConnectionStringDao.GetConn());
            con.Open();
            SqlCommand com1 = new SqlCommand("insert into zp_User(user_Email,user_Name,user_Pwd,user_Type,user_RegistTime,User_BeginTim,User_EndTim,User_Role) values(@user_Email,@user_Name,@user_Pwd,@user_Type,@user_RegistTime,@User_BeginTim,@User_EndTim,@User_Role)", con);
            // The transaction must be set on the command before it executes, because SqlClient
            // rejects commands that lack the pending transaction of their connection.
            SqlTransaction tran = con.BeginTransaction();
            com1.Transaction = tran;
            try
            {
                com1.Parameters.AddWithValue("@user_Email", user.User_Email);
                com1.Parameters.AddWithValue("@user_Name", user.User_Name);
                com1.Parameters.AddWithValue("@user_Pwd", user.User_Pwd);
                com1.Parameters.AddWithValue("@user_Type", user.User_Type);
                com1.Parameters.AddWithValue("@user_RegistTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // The start date is today with no time part. The end date comes from the model and
                // is reformatted, which drops any time it held.
                com1.Parameters.AddWithValue("@User_BeginTim", DateTime.Now.ToString("yyyy-MM-dd"));//系统时间
                com1.Parameters.AddWithValue("@User_EndTim",DateTime.Parse(user.User_EndTim.ToString()).ToString("yyyy-MM-dd"));
                com1.Parameters.AddWithValue("@User_Role", user.User_Role);
                com1.ExecuteNonQuery();
                // The same command and connection are reused, so @@IDENTITY returns the identity
                // just created for the zp_User row.
                com1.CommandText = "select @@IDENTITY";
                int userid = Convert.ToInt32(com1.ExecuteScalar());
                com1.CommandText = "insert into zp_Company(user_ID,com_Name,com_Phone,com_People) values(@user_ID,@com_Name,@com_Phone,@com_People)";
                // The next statement uses different parameter names, and the old ones would
                // otherwise still be sent with it.
                com1.Parameters.Clear();
                com1.Parameters.AddWithValue("@user_ID", userid);
                com1.Parameters.AddWithValue("@com_Name", com.Com_Name);
                com1.Parameters.AddWithValue("@com_Phone", com.Com_Phone);
                com1.Parameters.AddWithValue("@com_People", com.Com_People);
                com1.ExecuteNonQuery();
                // Now returns the identity of the zp_Company row just inserted.
                com1.CommandText = "select @@IDENTITY";
                int Company_id = Convert.ToInt32(com1.ExecuteScalar());//获取comID
                com1.CommandText = "insert into zp_RoleIsCount(user_ID) values(@user_ID)";
                com1.Parameters.Clear();
                com1.Parameters.AddWithValue("@user_ID", userid);
                com1.ExecuteNonQuery();
                com1.CommandText = "insert into zp_ComOpen(Com_ID) values(@Com_ID)";
                com1.Parameters.Clear();
                com1.Parameters.AddWithValue("@Com_ID", Company_id);
                com1.ExecuteNonQuery();
                // Commits only after all four inserts succeed; UserId is assigned only on this
                // path.
                tran.Commit();
                UserId = userid;
                return true;
                //我们要监听DataBase产生的异常，因此我们用try{} catch{}语句来进行事务的回滚处理

            }
            catch (SqlException e)
            {

                // A SqlException from any step undoes every insert made so far and is then passed
                // on to the caller.
                tran.Rollback();
                throw e;

            }
            finally
            {
                // Runs on success and on failure, so the connection opened above is always closed.
                con.Close();
            }
        }
        //登陆
        public zp_User User_Login(zp_User u)
        {
            zp_User user = new zp_User();
            // Name, password and type must all match, so the same name registered under another
            // type does not log in.
            sql = "select user_ID,user_Name,user_Type,User_Role,User_IsLock from zp_User where user_Name=@user_Name and user_Pwd=@user_Pwd and user_Type=@user_Type";
            SqlParameter[] SqlP ={ new SqlParameter("@user_Name",u.User_Name),
                                    new SqlParameter("@user_Pwd",u.User_Pwd),
                                    new SqlParameter("@user_Type",u.User_Type) 
                                  };
            // Only the first row is read, and the reader is closed before returning.
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, SqlP);
            if (dr.Read())
            {

                user.User_ID = Convert.ToInt32(dr["user_ID"].ToString());
                user.User_Name = dr["user_Name"].ToString();
                user.User_Type = Convert.ToInt32(dr["user_Type"].ToString());
                user.User_Role = Convert.ToInt32(dr["User_Role"].ToString());
                user.User_IsLock= Convert.ToInt32(dr["User_IsLock"].ToString());
            }
            dr.Close();
            dr.Dispose();
            return user;

        }

        //判断账户是否重复，用户名和邮箱区分
        public bool User_Repeat(zp_User user)
        {
            // Checks names only; email duplicates are checked by User_EmailRepeat.
            sql = "select user_ID from zp_User where user_Name=@user_Name";
            string sql2 = sql;//根据数据库类型，考虑到兼容性，引入 参数化 的方法，来避免拼装SQL字符
            CommandType SqlCT = CommandType.Text;
            SqlDataReader dr;
            SqlParameter[] SqlP ={ new SqlParameter("@user_Name",user.User_Name) };
            dr = SqlHelper.ExecuteReader(sql2, SqlCT, SqlP);
            // True as soon as any row exists with that name.
            if (dr.Read())
            {
                dr.Close();
                dr.Dispose();
                return true;
            }
            else
            {
                dr.Close();
                dr.Dispose();
                return false;

            }
        }
        public bool User_EmailRepeat(zp_User user)
        {
            sql = "select user_Email from zp_User where user_Email=@user_Email";
            string sql2 = sql;//根据数据库类型，考虑到兼容性，引入 参数化 的方法，来避免拼装SQL字符
            CommandType SqlCT = CommandType.Text;
            SqlDataReader dr;
            SqlParameter[] SqlP ={ new SqlParameter("@user_Email",user.User_Email) };
            dr = SqlHelper.ExecuteReader(sql2, SqlCT, SqlP);
            if (dr.Read())
            {
                dr.Close();
                dr.Dispose();
                return true;
            }
            else
            {
                dr.Close();
                dr.Dispose();
                return false;

            }
        }

        //判断邮箱地址是否重复，除自己之外
        public bool User_EmailRepeatNotMe(zp_User user)
        {
            // Leaving out the user's own ID means keeping an unchanged email is not reported as a
            // duplicate.
            sql = "select user_Email from zp_User where user_Email=@user_Email and user_ID!=@user_ID";
            SqlParameter[] SqlP ={ new SqlParameter("@User_Email",user.User_Email),
                                    new SqlParameter("@user_ID",user.User_ID)
                                  };
            SqlDataReader dr;
            dr = SqlHelper.ExecuteReader(sql, CommandType.Text, SqlP);
            if (dr.Read())
            {
                dr.Close();
                dr.Dispose();
                return true;
            }
            else
            {
                dr.Close();
                dr.Dispose();
                return false;

            }
        }

        //修改密码
        public bool User_UpdatePwd(zp_User user)
        {
            sql = "update zp_User set user_Pwd=@user_Pwd where user_ID=@user_ID";
            SqlParameter[] SqlP ={ new SqlParameter("@user_ID", user.User_ID),
                                    new SqlParameter("@user_Pwd", user.User_Pwd)
                                  };
            int count;
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, SqlP);
            // False when no row has that user ID.
            return count > 0;

        }
        //修改邮箱
        public bool User_UpdateEmail(zp_User user)
        {
            // Email and its open flag are written together in one statement.
            sql = "update zp_User set user_Email=@user_Email ,user_IsOpen=@user_IsOpen where user_ID=@user_ID";
            SqlParameter[] SqlP ={ new SqlParameter("@user_ID", user.User_ID),
                                    new SqlParameter("@user_IsOpen", user.User_IsOpen),
                                    new SqlParameter("@user_Email", user.User_Email)
                                  };
            int count;
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, SqlP);
            return count > 0;
        }

        public zp_User GetUserAllInfo(string userID)
        {
            zp_User user = new zp_User();
            sql = "select user_ID,user_Email,user_IsOpen,user_Name,user_Pwd,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum,User_BeginTim,User_EndTim,User_Role from zp_User where user_ID=@user_ID ";
            string sql2 = sql;//根据数据库类型，考虑到兼容性，引入 参数化 的方法，来避免拼装SQL字符
            CommandType SqlCT = CommandType.Text;
            SqlDataReader dr;
            SqlParameter[] SqlP ={ new SqlParameter("@user_ID",userID) };
            dr = SqlHelper.ExecuteReader(sql2, SqlCT, SqlP);
            if (dr.Read())
            {

                // ID, numeric fields and both dates are converted from the column text, so a NULL
                // in any of them throws. Text columns such as user_LastLoginTime become an empty
                // string instead.
                user.User_ID = Convert.ToInt32(dr["user_ID"].ToString());
                user.User_Email = dr["user_Email"].ToString();
                user.User_IsOpen = Convert.ToInt32(dr["user_IsOpen"].ToString());
                user.User_Name = dr["user_Name"].ToString();
                user.User_Pwd = dr["user_Pwd"].ToString();
                user.User_Type = Convert.ToInt32(dr["user_Type"].ToString());
                user.User_RegistTime = dr["user_RegistTime"].ToString();
                user.User_LastLoginTime = dr["user_LastLoginTime"].ToString();
                user.User_LoginNum = Convert.ToInt32(dr["user_LoginNum"].ToString());
                user.User_BeginTim =Convert.ToDateTime(dr["User_BeginTim"].ToString());
                user.User_EndTim = Convert.ToDateTime(dr["User_EndTim"].ToString());
                user.User_Role = Convert.ToInt32(dr["User_Role"].ToString());
            }
            dr.Close();
            dr.Dispose();
            return user;
        }
        public zp_User GetUserEmailID(string userName)
        {
            zp_User user = new zp_User();
            // When several users share the name, only the first row returned is used.
            sql = "select user_ID,user_Email from zp_User where User_Name=@User_Name ";
            string sql2 = sql;//根据数据库类型，考虑到兼容性，引入 参数化 的方法，来避免拼装SQL字符
            CommandType SqlCT = CommandType.Text;
            SqlDataReader dr;
            SqlParameter[] SqlP ={ new SqlParameter("@User_Name", userName) };
            dr = SqlHelper.ExecuteReader(sql2, SqlCT, SqlP);
            if (dr.Read())
            {
                user.User_ID = Convert.ToInt32(dr["user_ID"].ToString());
                user.User_Email = dr["user_Email"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return user;
        }
        public bool Update_ResumeNumAndTime(string user_ID)
        {
            // A local sql hides the shared field here. The statement sets the last login time and
            // adds one to user_LoginNum in a single update.
            string sql = "update zp_User set user_LastLoginTime=@user_LastLoginTime,user_LoginNum=user_LoginNum+1 where user_ID=@user_ID";
            SqlParameter[] SqlP ={ new SqlParameter("@user_ID", user_ID),
                                    new SqlParameter("@user_LastLoginTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                 };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, SqlP) > 0;

        }
        public bool User_UpdateEmailOpen(zp_User user)
        {
            // Changes only the open flag and leaves the email itself untouched.
            sql = "update zp_User set user_IsOpen=@user_IsOpen where user_ID=@user_ID";
            SqlParameter[] SqlP ={ 
                                    new SqlParameter("@user_ID", user.User_ID),
                                    new SqlParameter("@user_IsOpen", user.User_IsOpen)
                                  };
            int count;
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, SqlP);
            return count > 0;

        }
        //根据userName获取Type
        public int GetUserType(string user_Name)
        {
            // Stays 0 when no user has that name, which looks the same as a stored type of 0.
            int Type = 0;
            sql = "select user_Type from zp_User where user_Name=@user_Name ";
            string sql2 = sql;//根据数据库类型，考虑到兼容性，引入 参数化 的方法，来避免拼装SQL字符
            CommandType SqlCT = CommandType.Text;
            SqlDataReader dr;
            SqlParameter[] SqlP ={ new SqlParameter("@user_Name",user_Name) };
            dr = SqlHelper.ExecuteReader(sql2, SqlCT, SqlP);
            if (dr.Read())
            {
                Type = Convert.ToInt32(dr["user_Type"].ToString());
            }
            dr.Close();
            dr.Dispose();
            return Type;
        }
    }
}
