/*
 * Forwards user-account operations to a zp_AUserDao instance, each method passing its arguments
 * straight through and returning that call's result. Query methods hand back raw DataSets rather
 * than typed entities. Update, delete, password-reset and audit calls return the data layer's
 * bool.
 */
using System;
using System.Data;
using zp_Dao;
namespace zp_Biz
{
     /// <summary>
    /// 用户B层类处理。
    /// </summary>
    public class Bzp_User
    {
        /// <summary>
        /// Readonly, so this wrapper keeps the same data-access object for its whole lifetime.
        /// </summary>
        private readonly zp_Dao.zp_AUserDao dal = new zp_Dao.zp_AUserDao();
        public Bzp_User()
        { }

        /// <summary>
        /// 筛选黑名单
        /// </summary>

        public Boolean IsLock(string id, string sty)
        {
            return dal.IsLock(id, sty);
        }


        /// <summary>
        /// 查询到期会员
        /// </summary>
        public DataSet SelectComByCon()
        {
            // The parameterless overload and SelectComByCon(string) both reach the data layer; the
            // key argument is the only difference.
            return dal.SelectComByCon();
        }

        /// <summary>
        /// 修改到期会员
        /// </summary>
        public bool Update(string userid, String roleid, String btim, String etim)
        {
            // roleid, btim and etim are passed on as raw strings; no date parsing or validation
            // happens here.
            return dal.Update(userid, roleid, btim, etim);
        }

        /// <summary>
        /// 查询最新简历投递
        /// </summary>
        public DataSet SelectPerByCon()
        {
            return dal.SelectPerByCon();
        }

        /// <summary>
        /// 查询最新简历投递(带条件)
        /// </summary>
        public DataSet SelectPerByCon(string key)
        {
            return dal.SelectPerByCon(key);
        }

        /// <summary>
        /// 查询到期会员(带条件)
        /// </summary>
        public DataSet SelectComByCon(string key)
        {
            return dal.SelectComByCon(key);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool Delete_User(string user_ID)
        {
            return dal.Delete_User(user_ID);
        }

        public bool ResetPassword(string user_ID, string pwd)
        {
            // The password reaches the data layer exactly as the caller supplied it; this layer
            // does not transform it.
            return dal.ResetPassword(user_ID, pwd);
        }

        /// <summary>
        /// day is forwarded as a string, so its format is whatever the data layer expects.
        /// </summary>
        public DataSet SelectComByConDay(string day)
        {
            return dal.SelectComByConDay(day);
        }


        public bool UpdateAudit(string userid)
        {
            return dal.UpdateAudit(userid);
        }


    }
}
