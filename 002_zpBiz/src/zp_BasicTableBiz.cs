/*
 * Passes city, province and generic table lookups to a zp_BasicTableDao instance, through the
 * lazily created Instance. DataSets or single strings come back with no caching or validation.
 */
using zp_Dao;
using System.Data;

namespace zp_Biz
{
    public class zp_BasicTableBiz
    {
        zp_BasicTableDao dal = new zp_BasicTableDao();
        private static zp_BasicTableBiz instance = null;
        


        public static zp_BasicTableBiz Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new zp_BasicTableBiz();
                }

                return instance;
            }
        }



        public DataSet GetCity(string ProvinceID)
        {
            return dal.GetCity(ProvinceID);
        }



        /// <summary>
        /// Both names are handed to the dao unchanged, and the dao decides which column and table
        /// they select.
        /// </summary>
        public DataSet GetList(string TableZiDuan, string TableNme)
        {
            return dal.GetList(TableZiDuan, TableNme );
        }

        public DataSet GetListForProvince(string TableZiDuan,string TableNme,int ProvinceID)
        {
            return dal.GetListForProvince(TableZiDuan, TableNme, ProvinceID);
        }



        /// <summary>
        /// Returns the dao's string as is, whatever it yields for an unknown cityid.
        /// </summary>
        public string GetFatherID(string cityid)
        {
            return dal.GetFatherID(cityid);
        }

        public DataSet GetCityByCityCode(int p)
        {
            return dal.GetCityByCityCode(p);
        }

        public string GetProvinceByProCode(string p)
        {
            return dal.GetProvinceByProCode(p);
        }

        /// <summary>
        /// ids passes through as one string, and the dao sets its format.
        /// </summary>
        public DataSet GetCitys(string ids)
        {
            return dal.GetCitys(ids);
        }

        public string GetQuaName(int p)
        {
            return dal.GetQuaName(p);
        }

        public string GetConName(int p)
        {
            return dal.GetConName(p);
        }
    }
}
