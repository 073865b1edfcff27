/*
 * User account business layer that forwards each call to one zp_UserDao object held by the
 * instance: registration of personal users or users with a company, login, name and email repeat
 * checks, profile lookup, password and email updates, and user-type lookup. It adds no checks, so
 * results and errors come straight from the data layer.
 */
using zp_Model;
using zp_Dao;

namespace zp_Biz
{
    /// <summary>
    /// 用户业务处理类
    /// </summary>
    public class zp_UserBiz
    {

        zp_UserDao dal = new zp_UserDao();

        /// <summary>
        /// C# requires the data layer to set UserId before returning, so callers receive a value on
        /// both true and false results and should read it together with the bool.
        /// </summary>
        public bool User_RegisterPer(zp_User user,out int UserId)
        {
            return dal.User_RegisterPer(user,out UserId);
        }
        /// <summary>
        /// The company record travels with the user in the same data-layer call.
        /// </summary>
        public bool User_Register(zp_User user, zp_Company com, out int UserId)
        {
            return dal.User_Register(user, com,out UserId);
        }
        /// <summary>
        ///  登陆
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public zp_User User_Login(zp_User user)
        {
            return dal.User_Login(user);
        }
        /// <summary>
        /// 判断用户表里是否已经存在要注册的那一个用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool User_Repeat(zp_User user)
        {
            return dal.User_Repeat(user);
        }

        /// <summary>
        /// 检查邮箱是否重复
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool User_EmailRepeat(zp_User user)
        {
            return dal.User_EmailRepeat(user);
        }
        /// <summary>
        /// A separate data-layer call from User_EmailRepeat; which records count as the same user
        /// is decided there.
        /// </summary>
        public bool User_EmailRepeatNotMe(zp_User user)
        {
            return dal.User_EmailRepeatNotMe(user);
        }

        /// <summary>
        /// 返回该用户的信息
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public zp_User GetUserAllInfo(string userID)
        {
            return dal.GetUserAllInfo(userID);
        }

        public bool Update_ResumeNumAndTime(string user_ID) 
        {
            return dal.Update_ResumeNumAndTime(user_ID);
        }

        public bool User_UpdatePwd(zp_User user)
        {
            return dal.User_UpdatePwd(user);
        }

        /// <summary>
        /// 更新E-mail
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool User_UpdateEmail(zp_User user)
        {
            return dal.User_UpdateEmail(user);
        }

        /// <summary>
        /// 更新Email设置
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool User_UpdateEmailOpen(zp_User user)
        {
            return dal.User_UpdateEmailOpen(user);
        }

        /// <summary>
        /// The int comes unchanged from the data layer, which defines what each value means.
        /// </summary>
        public int GetUserType(string user_Name)
        {
            return dal.GetUserType(user_Name);
        }

        public zp_User GetUserEmailID(string userName)
        {
            return dal.GetUserEmailID(userName);
        }
    }
}
