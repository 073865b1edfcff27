using System.Collections.Generic;
using zp_Dao;
using zp_Model;
using System.Data;
namespace zp_Biz
{
		/// <summary>
		/// Site articles, forwarded to one shared Dzp_Content.
		/// </summary>
		public class Bzp_Content
	{
         private zp_Dao.Dzp_Content dal = new  zp_Dao.Dzp_Content();
		public Bzp_Content()
		{}
		
		
		/// <summary>
		/// 得到一个对象实体
        /// </summary>
        /// <param name="dr"></param>
		/// <returns></returns>
		public zp_Model.Mzp_Content Get(System.Data.DataRow  dr)
		{
			return  dal.Get(dr);
		}
		
		/// <summary>
		/// 得到一个对象实体
        /// </summary>
        /// <param name="id"></param>
		/// <returns></returns>
		public zp_Model.Mzp_Content Get(int id)
		{
			return  dal.Get(id);
		}
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<zp_Model.Mzp_Content> GetList()
		{
			 return dal.GetList();

		}
        /// <summary>
        /// 修改一篇文章
        /// </summary>
        /// <param name="model"></param>
	   public void Update(zp_Model.Mzp_Content  model)
	   {
		   dal.Update(model);
	   }
       /// <summary>
       /// 添加一篇文章
       /// </summary>
       /// <param name="model"></param>
       public void Add(zp_Model.Mzp_Content model)
       {   
           dal.Add(model);
       }
	}
 
}
