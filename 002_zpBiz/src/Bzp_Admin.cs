/*
 * Admin-account business layer that hands every call straight to one Dzp_Admin data object and
 * adds no checks or state of its own. Lookup, listing, login, name-repeat check, add, several
 * update forms, old-password check and delete all run through that object, so the results and any
 * database errors are exactly those of the data layer.
 */
using System;
using System.Collections.Generic;

namespace zp_Biz
{
	/// <summary>
    /// 管理员用户表
	/// </summary>
    public class Bzp_Admin
	{
        /// <summary>
        /// Readonly and created with each Bzp_Admin, so an instance keeps the same data object for
        /// its whole lifetime.
        /// </summary>
        private readonly zp_Dao.Dzp_Admin dal = new zp_Dao.Dzp_Admin();
		public Bzp_Admin()
		{}

        #region 基本方法

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public zp_Model.Mzp_Admin Get(int id)
        {

            return dal.Get(id);
        }

        /// <summary>
        /// 获取所有列表
        /// </summary>
        /// <returns></returns>
        public List<zp_Model.Mzp_Admin> GetList()
        {
            return dal.GetList();
        }


        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        public zp_Model.Mzp_Admin User_Login(zp_Model.Mzp_Admin u)
        {
            // The credentials object goes to the data layer unchanged, and its returned admin
            // object comes back unchanged; callers read success or failure from that result as the
            // data layer defines it.
            return dal.User_Login(u);
        }

        /// <summary>
        /// 判断账号是否重复
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool User_Repeat(string name)
        {
            return dal.User_Repeat(name);
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model">实体模型</param>
        /// <returns>添加的主键</returns>
        public int Add(zp_Model.Mzp_Admin model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sheet"></param>
        public void Update(zp_Model.Mzp_Admin sheet)
        {
            dal.Update(sheet);
        }

        /// <summary>
        /// These four forms are told apart only by argument types and name: two strings reach the
        /// password form, a DateTime first argument reaches the date form, one string reaches the
        /// single-argument form, and UpdateIp differs by name so it never collides with the
        /// two-string overload.
        /// </summary>
        public void Update(string pass, string loginname)
        {
            dal.Update(pass, loginname);
        }

        public void Update(DateTime dtm, string loginname)
        {
            dal.Update(dtm, loginname);
        }

        public void Update(string loginname)
        {
            dal.Update(loginname);
        }

        public void UpdateIp(string Ip, string loginname)
        {
            dal.UpdateIp(Ip, loginname);
        }

        /// <summary>
        /// 判断老密码是否是正确的
        /// </summary>
        /// <param name="pwd"></param>
        /// <param name="loginname"></param>
        /// <returns></returns>
        public bool SelectOldPwd(string pwd, string loginname)
        {
            return dal.SelectOldPwd(pwd, loginname);
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            dal.Delete(id);
        }
        #endregion
    }
}
