/*
 * Manages ad records by passing reads and writes to a Dzp_AdManage instance, and keeps the full ad
 * list in the ASP.NET application cache. GetListCache loads and stores that list on a miss, and
 * the filtered overload builds on it. Both Update overloads and Delete call ClearCache after the
 * write, so the next cached read reloads. The private constructor leaves the lazily created
 * Instance as the way in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Caching;
using System.Web.SessionState;
using zp_Dao;
using zp_Model;
using System.Data;

namespace zp_Biz
{
    public class Bzp_AdManage
    {

        private static Bzp_AdManage instance = null;
        private readonly Dzp_AdManage dal = new Dzp_AdManage();

        private Bzp_AdManage()
        { }
        public static Bzp_AdManage Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Bzp_AdManage();
                }

                return instance;
            }
        }

        public Mzp_AdManage Get(DataRow dr)
        {
            return dal.Get(dr);
        }

        public Mzp_AdManage Get(int id)
        {
            return dal.Get(id);
        }

        public void Update(Mzp_AdManage model)
        {
            dal.Update(model);
            ClearCache();
        }

        public List<Mzp_AdManage> Get()
        {
            return dal.Get();
        }

        /// <summary>
        /// This is read from HttpContext.Current at type initialization, so the first use must
        /// happen during a request.
        /// </summary>
        private static Cache cache = System.Web.HttpContext.Current.Cache;


        public List<Mzp_AdManage> GetListCache()
        {
            if (cache["SysAdList_Cache"] == null)
            {
                List<Mzp_AdManage> modle = Get();

                cache.Add("SysAdList_Cache", modle, null, Cache.NoAbsoluteExpiration, Cache.NoSlidingExpiration, CacheItemPriority.Normal, null);
                return modle;
            }
            else
            {
                List<Mzp_AdManage> modle = (List<Mzp_AdManage>)cache["SysAdList_Cache"];
                return modle;
            }
        }

        /// <summary>
        /// Filters the cached list in memory, keeping ads whose AdType equals type, whose AdStatus
        /// is 1 and whose AdDate is today or later. For example, with type 2, a status-1 ad of type
        /// 2 dated yesterday is dropped, while one dated today at any hour stays, since
        /// DateTime.Now.Date is today's midnight. AdType and AdStatus are read through .Value, so
        /// each cached ad needs both set.
        /// </summary>
        public List<Mzp_AdManage> GetListCache(int type)
        {
            List<Mzp_AdManage> allAds = GetListCache();
            return allAds.Where(p => p.AdType.Value == type && p.AdStatus.Value == 1 && p.AdDate >= DateTime.Now.Date).ToList();
        }


        public void ClearCache()
        {
            cache.Remove("SysAdList_Cache");
        }

        public DataSet GetList() {
            return dal.GetList();
        }

        public void Update(string id, string status) {
            dal.Update(id, status);
            ClearCache();
        }

        public int Add(Mzp_AdManage model) {
            return dal.Add(model);
        }

        public List<Mzp_AdManage> GetList(string key, string tyid) {
            return dal.GetList(key, tyid);
        }

        public void Delete(int id)
        {
            dal.Delete(id);
            ClearCache();
        }
    }
}
