/*
 * Forwards counting requests for a company, trade, job posting or resume ID to zp_AllCountDao and
 * returns its bool result unchanged, keeping no state of its own.
 */
using zp_Dao;
using zp_Model;

namespace zp_Biz
{
    public class zp_AllCountBiz
    {

        /// <summary>
        /// 模糊记入企业
        /// </summary>
        /// <returns></returns>
        public bool ComCount(string com_ID)
        {
            // Each method builds a new DAO for the call, so the four methods share nothing and can
            // be called in any order.
            return new zp_AllCountDao().ComCount(com_ID);
        }
        /// <summary>
        /// 模糊记入行业
        /// </summary>
        /// <returns></returns>
        public bool TradeCount(string trade_ID)
        {
            return new zp_AllCountDao().TradeCount(trade_ID);
        }
        /// <summary>
        /// 模糊记入职位
        /// </summary>
        /// <returns></returns>
        public bool RelCount(string rel_ID)
        {
            return new zp_AllCountDao().RelCount(rel_ID);
        }
        /// <summary>
        /// 模糊记入简历
        /// </summary>
        /// <returns></returns>
        public bool ResCount(string res_ID)
        {
            return new zp_AllCountDao().ResCount(res_ID);
        }
    }
}
