/*
 * Lets callers list log entries and add one by passing name, date, content and ip as strings
 * straight to a Dzp_Log instance, reached through the lazily created Instance.
 */
using System.Collections.Generic;
using zp_Dao;
using zp_Model;

namespace zp_Biz
{
    public class Bzp_Log
    {

        private static Bzp_Log instance = null;
        private readonly Dzp_Log dal = new Dzp_Log();

        private Bzp_Log()
        { }
        public static Bzp_Log Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Bzp_Log();
                }

                return instance;
            }
        }


        public List<Mzp_Log> GetList()
        {
            return this.dal.GetList();
        }


        /// <summary>
        /// The date arrives as a string and is not parsed here, and the dao's int result is
        /// returned unchanged.
        /// </summary>
        public int Add(string name, string date, string content, string ip)
        {
            return this.dal.Add(name, date, content, ip);
        }
    }
}
