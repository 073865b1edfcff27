/*
 * Passes role count records between callers and a single Dzp_RoleIsCount data-access object,
 * adding no logic of its own. Instance creates this class lazily on first access. Each method,
 * including the Update overloads keyed by user id or by model, hands back whatever the data layer
 * returns.
 */
using System.Collections.Generic;
using System.Data;
using zp_Dao;
using zp_Model;

namespace zp_Biz
{
    public class Bzp_RoleIsCount
    {
        private static Bzp_RoleIsCount instance;
        private readonly Dzp_RoleIsCount dal = new Dzp_RoleIsCount();

        private Bzp_RoleIsCount()
        {
        }

        public static Bzp_RoleIsCount Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Bzp_RoleIsCount();
                }
                return instance;
            }
        }

        public Mzp_RoleIsCount Get(DataRow dr)
        {
            return dal.Get(dr);
        }

        /// <summary>
        /// Unlike the other Update overloads, this one returns void, so any result from
        /// dal.Update(userid) is discarded here.
        /// </summary>
        public void Update(string userid)
        {
            dal.Update(userid);
        }

        public List<Mzp_RoleIsCount> Get()
        {
            return dal.Get();
        }

        public Mzp_RoleIsCount Get(int id)
        {
            return dal.Get(id);
        }

        public int Add(Mzp_RoleIsCount model)
        {
            return dal.Add(model);
        }

        public int Update(Mzp_RoleIsCount model)
        {
            return dal.Update(model);
        }

        public int UpdateCount(Mzp_RoleIsCount model)
        {
            return dal.UpdateCount(model);
        }
        /// <summary>
        /// Chosen over Update(string) when a Browse value is passed as well, and returns the data
        /// layer's int.
        /// </summary>
        public int Update(string userid, string Browse)
        {
            return dal.Update(userid, Browse);
        }
        public int UpdateResumeDown(string userid,string resumeDown)
        {
            return dal.UpdateResumeDown(userid, resumeDown);
        }
        public int UpdateCountResumeDown(Mzp_RoleIsCount model)
        {
            return dal.UpdateCountResumeDown(model);
        }
    }
}
