/*
 * Exposes reference lookups (trades, jobs, job sorts and levels, work time, provinces, cities,
 * company properties and sizes, and similar). Each call goes unchanged to one BasicTableDao, and
 * its DataSet or list comes back as is. Callers reach the object through the lazily created
 * Instance. The full city list alone is also held in the ASP.NET application cache under one key.
 * GetCityListCache fills that entry on a miss and ClearCityAllList_Cache empties it, so both must
 * be used when city data changes.
 */
using System.Collections.Generic;
using zp_Dao;
using System.Data;
using zp_Model;
using System.Web.Caching;
using System.Web.SessionState;
namespace zp_Biz
{
  public  class BasicTableBiz
    {
        /// <summary>
        /// Every method uses this data access object, and this class adds no checks or
        /// transformation of its own.
        /// </summary>
        BasicTableDao btdao = new BasicTableDao();
        private static BasicTableBiz instance = null;
        /// <summary>
        /// This is read from HttpContext.Current when the type is initialized, so the class must
        /// first be used while a web request is being handled. The application-wide Cache it refers
        /// to is shared by all requests.
        /// </summary>
        private static Cache cache = System.Web.HttpContext.Current.Cache;

        /// <summary>
        /// Created on the first read and reused after that.
        /// </summary>
        public static BasicTableBiz Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BasicTableBiz();
                }

                return instance;
            }
        }

        public DataSet GetTrade()
        {
           return btdao.GetTrade();
        }
        public DataSet GetTradeList() {
            return btdao.GetTradeList();
        }
        /// <summary>
        /// top and where are handed to the dao untouched, and the dao decides how they limit or
        /// filter rows.
        /// </summary>
        public DataSet GetTradeList(int top, string where) {
            return btdao.GetTradeList(top,where);
        }

        public DataSet GetTradeByTradeID(string tradeid, string id)
        {
            return btdao.GetTradeByTradeID(tradeid, id);
        }


        public DataSet GetJob() {
           return btdao.GetJob();
        }


        public DataSet GetWishJob()
        {
            return btdao.GetWishJob();
        }


        public DataSet GetJobSort(string job_id) {
            return btdao.GetJobSort(job_id);
        }

        public DataSet GetJobSortBySortID(string sort_ID,string id)
        {
            return btdao.GetJobSortBySortID(sort_ID, id);
        }

        public DataSet GetJobLevel() {
           return btdao.GetJobLevel();
        }

        public DataSet GetJobLevelByJLID(string jl_ID, string id)
        {
            return btdao.GetJobLevelByJLID(jl_ID, id);
        }

        public DataSet GetWorkTime()
        {
            return btdao.GeWorkTime();

        }

        public DataSet GeWorkTimeByID(string wt_ID,string id)
        {
            return btdao.GeWorkTimeByID(wt_ID, id);
        }

        public DataSet GetProvince() {
            return btdao.GetProvince();
        }
        public DataSet GetProvince1()
        {
            return btdao.GetProvince1();
        }

        public List<MBasicTable> GetCityList()
        {
            return btdao.GetCityList();
        }
        /// <summary>
        /// Returns the city list from the application cache, loading it through GetCityList only
        /// when the key is missing. With no expiration set, the entry stays until
        /// ClearCityAllList_Cache removes it or the cache evicts it under memory pressure, and the
        /// next call then reloads it. Every caller gets the same list object, so a change one
        /// caller makes to it is seen by all.
        /// </summary>
        public List<MBasicTable> GetCityListCache()
        {
            if (cache["SysCityAllList_Cache"] == null)
            {
                List<MBasicTable> modle = this.GetCityList();

                // Cache.Add does not overwrite an existing entry, so if two requests miss at once,
                // the first stored list stays cached while each request returns the list it
                // loaded.
                cache.Add("SysCityAllList_Cache", modle, null, Cache.NoAbsoluteExpiration, Cache.NoSlidingExpiration, CacheItemPriority.Normal, null);
                return modle;
            }
            else
            {
                List<MBasicTable> modle = (List<MBasicTable>)cache["SysCityAllList_Cache"];
                return modle;
            }
        }
        /// <summary>
        /// Call this after city data changes, so the next GetCityListCache reads fresh rows.
        /// </summary>
        public void ClearCityAllList_Cache()
        {
            cache.Remove("SysCityAllList_Cache");
        }

        public DataSet GetCity(string province_Code)
        {
           return btdao.GetCity(province_Code);
        }

        public DataSet GetCityCTE(string cityid)
        {
            return btdao.GetCityCTE(cityid);
        }

        public DataSet GetCityChild(string parentID)
        {
           
            return btdao.GetCityChild(parentID);
            
        }





        public DataSet GetDaoGang()
        {
            return btdao.GetDaoGang();
        }

        public DataSet GetDaoGangByID(string dg_ID,string id)
        {
            return btdao.GetDaoGangByID(dg_ID, id);
        }

        public DataSet GetJobNature()
        {
            return btdao.GetJobNature();
        }
        public DataSet GetJobNatureByID(string jn_ID,string id)
        {
            return btdao.GetJobNatureByID(jn_ID, id);
        }
        public DataSet GetProfessional() {
            return btdao.GetProfessional();
        }
        public DataSet GetQualification()
        {
            return btdao.GetQualification();
        }
        public DataSet GetLanguage()
        {
            return btdao.GetLanguage();
        }
        public DataSet GetLanguageQualification()
        {
            return btdao.GetLanguageQualification();
        }
        public DataSet GetCompanyPorperty()
        {
            return btdao.GetCompanyPorperty();
        }

        public DataSet GetCompanyPorperty(string proid) {
            return btdao.GetCompanyPorperty(proid);
        }

        public DataSet GetCompanySize()
        {
            return btdao.GetCompanySize();
        }

        public DataSet GetJobMoney()
        {
            return btdao.GetJobMoney();
        }

        public DataSet GetJobExperience()
        {
            return btdao.GetJobExperience();
        }
        /// <summary>
        /// Declared internal, so only code in this assembly can call it.
        /// </summary>
        internal DataSet GetJobByJobID(string job_ID, string jid)
        {
            return btdao.GetJobByJobID(job_ID,jid);
        }

        public DataSet GetHotTrade()
        {
            return btdao.GetHotTrade();
        }

        public DataSet GetEmailType(){
            return btdao.GetEmailType();
        }
    }
}
