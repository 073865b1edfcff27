using System.Data;
using System.Collections.Generic;

namespace zp_Biz
{
	/// <summary>
	///友情链接
	/// </summary>
	public class Bzp_Link
	{
		/// <summary>
		/// This field is not readonly, unlike the other business classes here.
		/// </summary>
		private zp_Dao.Dzp_Link dal=new zp_Dao.Dzp_Link();
		public Bzp_Link()
		{}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public zp_Model.Mzp_Link Get(DataRow dr)
        {
            return dal.Get(dr);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public zp_Model.Mzp_Link Get(int id)
        {
            return dal.Get(id);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        public List <zp_Model.Mzp_Link>  GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(zp_Model.Mzp_Link model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        public void Update(zp_Model.Mzp_Link model)
        {
           dal.Update(model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
         dal.Delete(id);
        }
	}
}
