/*
 * Holds the configuration record. Reads and updates go to a Dzp_Config instance, while
 * GetModelCache keeps the loaded Mzp_Config in the application cache with no expiry. The cached
 * object stays until ClearCache removes it or the cache evicts it, so ClearCache must follow
 * Update for GetModelCache to reflect the change.
 */
using System.Collections.Generic;
using System.Web.Caching;
using System.Web.SessionState;
using zp_Dao;
using zp_Model;

namespace zp_Biz
{
  public  class Bzp_Config
    {
        private static Bzp_Config instance = null;
        private readonly Dzp_Config dal = new Dzp_Config();

        private Bzp_Config()
        { }
        public static Bzp_Config Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Bzp_Config();
                }

                return instance;
            }
        }

        public void Update(Mzp_Config model) {
            this.dal.Update(model);
        }

        public Mzp_Config GetModel() {
            return this.dal.Get();
        }
        private static Cache cache = System.Web.HttpContext.Current.Cache;  

        public Mzp_Config GetModelCache()
        {
            if (cache["SysConfig_Cache"] == null)
            {
                Mzp_Config modle = this.dal.Get();

                cache.Add("SysConfig_Cache", modle, null, Cache.NoAbsoluteExpiration, Cache.NoSlidingExpiration, CacheItemPriority.Normal, null);
                return modle;
            }
            else {
                // Returns the shared cached object itself, so a change a caller makes to it is
                // seen by every later reader.
                Mzp_Config modle = (Mzp_Config)cache["SysConfig_Cache"];
                return modle;
            }
        }
        public void ClearCache() {
            cache.Remove("SysConfig_Cache");
        }
    }
}
