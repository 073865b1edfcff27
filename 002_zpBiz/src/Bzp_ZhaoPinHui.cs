using System.Collections.Generic;
using zp_Dao;
using zp_Model;
using System.Data;
namespace zp_Biz
{
	/// <summary>
	/// 招聘会
	/// </summary>
	public class Bzp_ZhaoPinHui
	{
		/// <summary>
		/// Job fairs, forwarded to one shared Dzp_ZhaoPinHui.
		/// </summary>
		private  zp_Dao.Dzp_ZhaoPinHui dal = new zp_Dao.Dzp_ZhaoPinHui();
		public Bzp_ZhaoPinHui()
		{}
		
		/// <summary>
		/// 得到一个对象实体
        /// </summary>
        /// <param name="dr"></param>
		/// <returns></returns>
		public zp_Model.Mzp_ZhaoPinHui Get(System.Data.DataRow dr)
		{
			return dal.Get(dr);
		}
		
		/// <summary>
		/// 得到一个对象实体
        /// </summary>
        /// <param name="id"></param>
		/// <returns></returns>
		public zp_Model.Mzp_ZhaoPinHui Get(string id)
		{
			return dal.Get(id);
		}
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<zp_Model.Mzp_ZhaoPinHui> GetList()
		{
			return dal.GetList();
		}
        /// <summary>
        /// 获得top数据列表
        /// </summary>
        public List<zp_Model.Mzp_ZhaoPinHui> GetList(int top)
        {
            return dal.GetList(top);
        }

        /// <summary>
        /// 获得招贤分页
        /// </summary>
        /// <param name="tyid"></param>
        /// <param name="pageStar"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public List<zp_Model.Mzp_ZhaoPinHui> GetList(string tyid, string pageStar, string pageSize, out int totalCount)
        {
            return dal.GetList(tyid, pageStar, pageSize, out  totalCount);
        }
        /// <summary>
        /// 获得top数据列表
        /// </summary>
        public List<zp_Model.Mzp_ZhaoPinHui> GetList(string tyid, int top)
        {
            return dal.GetList(tyid, top);
        }
		
		/// <summary>
		/// 获得flash数据列表
		/// </summary>
		public List<zp_Model.Mzp_ZhaoPinHui> GetFlashList(int top)
		{
			return dal.GetFlashList(top);
		}
		
		/// <summary>
		/// 获得top数据列表
		/// </summary>
		public List<zp_Model.Mzp_ZhaoPinHui> GetTopList(int top)
		{
			return dal.GetTopList(top);
		}
		/// <summary>
		/// 获得热门数据列表
		/// </summary>
		public List<zp_Model.Mzp_ZhaoPinHui> GetRollList(int top)
		{
			return dal.GetRollList(top);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(zp_Model.Mzp_ZhaoPinHui model)
		{
			return  dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(zp_Model.Mzp_ZhaoPinHui model)
		{
			dal.Update(model);
		}
        /// <summary>
        /// Update by guid alone, separate from the full-model update above.
        /// </summary>
        public void Update(string guid)
        {
            dal.Update(guid);
        }
		public void Delete(string id)
		{
			dal.Delete(id);
		}
		
		#region  ExtensionMethod
		
		/// <summary>
		/// 得到招聘会列表
		/// </summary>
		public List<zp_Model.Mzp_ZhaoPinHui> GetHotList(int top)
		{
            return dal.GetHotList(top);
		}
		#endregion  ExtensionMethod
	}
	
}
