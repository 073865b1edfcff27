/*
 * Serves company configuration reads and updates through one shared instance that forwards every
 * call unchanged to a single Dzp_CompanyConfig data-access object, so callers use Instance rather
 * than constructing it.
 */
using System.Collections.Generic;
using System.Data;
using zp_Dao;
using zp_Model;

namespace zp_Biz
{
    public class Bzp_CompanyConfig
    {
        private static Bzp_CompanyConfig instance;
        private readonly Dzp_CompanyConfig dal = new Dzp_CompanyConfig();

        private Bzp_CompanyConfig()
        {
        }

        public static Bzp_CompanyConfig Instance
        {
            get
            {
                // The object is created on the first read of Instance and reused afterwards; the
                // private constructor makes this the only way to obtain one.
                if (instance == null)
                {
                    instance = new Bzp_CompanyConfig();
                }
                return instance;
            }
        }

        public Mzp_CompanyConfig Get(DataRow dr)
        {
            return dal.Get(dr);
        }

        public void Update(Mzp_CompanyConfig model)
        {
             dal.Update( model);
        }

        public List<Mzp_CompanyConfig> Get()
        {
            return dal.Get();
        }

        public Mzp_CompanyConfig Get(int id)
        {
            return dal.Get(id);
        }
    }
}
