using System.Collections.Generic;
using zp_Dao;
using zp_Model;

namespace zp_Biz
{ 
	/// <summary>
	///角色菜单对应表
	/// </summary>
	public class Bzp_Menu
	{
		private readonly Dzp_Menu dal=new Dzp_Menu();
		public Bzp_Menu()
		{}

        /// <summary>
        /// 菜单列表
        /// </summary>
        /// <param name="roleid"></param>
        /// <returns></returns>
        public List<Mzp_Menu> GetList(string roleid)
        {
            return dal.GetList(roleid);
        }

        /// <summary>
        /// 菜单列表
        /// </summary>
        /// <returns></returns>
        public List<Mzp_Menu> GetList()
        {
            // Passes an empty role id so the data layer returns the full menu list rather than one
            // role's menus; the role tree builder relies on this.
            return dal.GetList("");
        }

	}
}
