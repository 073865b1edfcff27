/*
 * Message business layer that forwards add, delete by an ID list and filtered list queries to one
 * Zp_MessageDAL object held by the instance; IDlist and strWhere reach the data layer unchanged,
 * with no checks made here.
 */
using System.Data;
using Job.DAL;
using Job.Model;

namespace Job.BLL
{
	/// <summary>
	/// 业务逻辑层:Zp_Message
	/// </summary>
	public class Zp_MessageBLL
	{
		private readonly Zp_MessageDAL dal=new Zp_MessageDAL();
		public Zp_MessageBLL()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Job.Model.Zp_MessageModel model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 根据ID删除多条信息
        /// </summary>
        public bool DeleteList(string IDlist)
		{
			return dal.DeleteList(IDlist );
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }



		#endregion  BasicMethod
	}
}
