/*
 * Passes job-posting operations straight through to a data-access object and adds no checks,
 * conversion or caching of its own. Each public method makes one call to the matching Dzp_Info
 * method with the same arguments, and returns that method's result unchanged. Mzp_Info entities
 * and lists move between caller and data layer as they are. The only state is the private
 * data-access instance, so no call order is required.
 */
using System.Data;
using System.Collections.Generic;
using zp_Model;
using zp_Dao;
namespace zp_Biz
{
    /// <summary>
    /// 信息管理B层。
    /// </summary>
    public class Bzp_Info
    {
        /// <summary>
        /// Created per Bzp_Info instance at construction, so separate Bzp_Info objects never share
        /// a data-access object.
        /// </summary>
        private Dzp_Info dal = new Dzp_Info();
        public Bzp_Info()
        { }
        /// <summary>
        /// 获得信息实体
        /// </summary>
        public Mzp_Info Get(DataRow dr)
        {
            return dal.Get(dr);
        }

        /// <summary>
        /// 获得信息实体
        /// </summary>
        public Mzp_Info Get(string id)
        {
            return dal.Get(id);
        }

        /// <summary>
        /// 获得信息列表
        /// </summary>
        public List<Mzp_Info> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得信息列表
        /// </summary>
        public List<Mzp_Info> GetList(int top)
        {
            return dal.GetList(top);
        }

        /// <summary>
        /// 获得首页显示列表
        /// </summary>
        public List<Mzp_Info> GetList(string tyid, int top)
        {
            // Unlike GetList(int), this overload also passes a tyid filter; both arguments are
            // forwarded exactly as given.
            return dal.GetList(tyid, top);
        }

        /// <summary>
        /// 获取带条件的分页列表
        /// </summary>
        public List<Mzp_Info> GetList(string tyid, string pageStar, string pageSize, out int totalCount)
        {
            // pageStar and pageSize stay strings here and are not parsed or range-checked;
            // totalCount is set only by the data layer's out parameter.
            return dal.GetList(tyid, pageStar, pageSize, out totalCount);
        }

        /// <summary>
        /// 发布信息
        /// </summary>
        public int Add(Mzp_Info model)
        {
            // The int from dal.Add reaches the caller unchanged, so its meaning is set by the data
            // layer.
            return dal.Add(model);
        }
        /// <summary>
        /// 获取首页热门职位
        /// </summary>
        public List<Mzp_Info> GetHotList(int top)
        {
            return dal.GetHotList(top);
        }
        /// <summary>
        /// 修改招聘信息
        /// </summary>
        public void Update(Mzp_Info model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 修改职位刷新时间
        /// </summary>
        public void Update(string guid)
        {
            // A string argument selects this overload rather than Update(Mzp_Info); both return
            // nothing, so callers get no success flag.
            dal.Update(guid);
        }
        /// <summary>
        /// 删除选中
        /// </summary>
        public void Delete(string id)
        {
            dal.Delete(id);
        }
    }
}
