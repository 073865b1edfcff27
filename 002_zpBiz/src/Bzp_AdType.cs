using System.Collections.Generic;
using System.Data;

namespace zp_Biz
{
	/// <summary>
    ///广告仓库
	/// </summary>
	public class Bzp_AdType
	{
		/// <summary>
		/// Ad-slot types can be read and updated here, but not added or deleted.
		/// </summary>
		private readonly zp_Dao.Dzp_AdType dal=new zp_Dao.Dzp_AdType();
		public Bzp_AdType()
		{}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public zp_Model.Mzp_AdType Get(DataRow dr)
        {
            return dal.Get(dr);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public zp_Model.Mzp_AdType Get(int id)
        {
            return dal.Get(id);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        public void Update(zp_Model.Mzp_AdType model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 获取所有列表
        /// </summary>
        /// <returns></returns>
        public List<zp_Model.Mzp_AdType> Get()
        {
            return dal.Get();
        }


	}
}
