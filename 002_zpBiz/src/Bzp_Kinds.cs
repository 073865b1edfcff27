/*
 * Passes reads, additions, updates and deletes of kind records to a Dzp_Kinds instance, with no
 * caching or checks. Model objects, lists and DataSets come back as the dao gives them. GetList
 * and GetdsList each have an overload that narrows results by typename. The private constructor
 * makes the lazily created Instance the only way to get the object.
 */
using System.Collections.Generic;
using zp_Dao;
using zp_Model;
using System.Data;

namespace zp_Biz
{
    public class Bzp_Kinds
    {

        private static Bzp_Kinds instance = null;
        private readonly Dzp_Kinds dal = new Dzp_Kinds();

        private Bzp_Kinds()
        { }
        public static Bzp_Kinds Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Bzp_Kinds();
                }

                return instance;
            }
        }

        public Mzp_Kinds Get(DataRow dr)
        {
            return dal.Get(dr);
        }

        public Mzp_Kinds Get(int id)
        {
            return dal.Get(id);
        }

        public List<Mzp_Kinds> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// typename is passed as is, and the dao applies the matching rules.
        /// </summary>
        public List<Mzp_Kinds> GetList(string typename)
        {
            return dal.GetList(typename);
            
        }

        public DataSet GetdsList()
        {
            return dal.GetdsList();
        }
        /// <summary>
        /// Same narrowing as GetList(typename), but the result comes back as a DataSet rather than
        /// model objects.
        /// </summary>
        public DataSet GetdsList(string typename)
        {
            return dal.GetdsList(typename);
        }

        public int Add(Mzp_Kinds model)
        {
            return dal.Add(model);
        }

        public void Update(Mzp_Kinds model)
        {
            dal.Update(model);
        }
        public void Delete(int id)
        {
            dal.Delete(id);
        }
  }
}
