/*
 * Records interview invitations: Insert_Interview first asks the data layer for matching rows,
 * then either inserts a new pair of rows or, once the last send is at least a day old, rewrites
 * every matching row. CRTime supplies that one-day rule from a stored send date. The other methods
 * forward listing, paging, soft-delete, counting and lookup calls to one Dzp_Interview object held
 * by the instance.
 */
using System;
using zp_Dao;
using System.Data;

namespace zp_Biz
{
    public class Bzp_Interview
    {
        zp_Dao.Dzp_Interview dal = new zp_Dao.Dzp_Interview();
        public Bzp_Interview()
        {}

        public bool Update_Interview(zp_Model.Mzp_Interview jobapply)
        {
            return dal.Update_Interview(jobapply);
        }

        public DataSet IsExistInterview(zp_Model.Mzp_Interview jobapply)
        {
            return dal.IsExistInterview(jobapply);
        }

        public bool Insert_Interview(zp_Model.Mzp_Interview model)
        {
            // Table 0 of this result drives the whole decision, so the data layer must return at
            // least one table even when nothing matches.
            DataSet ds = IsExistInterview(model);
            if (ds.Tables[0].Rows.Count == 0)
            {
                // The same model object is inserted twice, first with InType "0" and then with
                // "1", so the caller's model ends up holding InType "1".
                model.InType = "0";
                dal.Insert_Interview(model);

                model.InType = "1";
                dal.Insert_Interview(model);
                return true;
            }
            else
            {
                // Only the first row's send_Date is checked; if it is under a day old nothing is
                // written and true is still returned.
                if (CRTime(ds.Tables[0].Rows[0]["send_Date"].ToString()))
                {
                    return true;
                }

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // IDs is overwritten with each row's ID in turn before its update, so
                    // afterwards the caller's model holds the last row's ID.
                    model.IDs = dr["ID"].ToString();
                    this.Update_Interview(model);
                }
                return true;
            }
        }

        /// <summary>
        /// 判断时间是否已超一天,超一天可发送,否则不发送
        /// </summary>
        /// <param name="t">要判断的时间,可以为data或string格式</param>
        /// <returns></returns>
        public bool CRTime(string t)
        {
            DateTime timeNow = DateTime.Parse(t);
            DateTime nowTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            TimeSpan ts = nowTime - timeNow;//相差1天

            // TimeSpan.Days truncates: 23h59m ago gives 0 and returns true, 25h ago gives 1 and
            // returns false, and a send date in the future gives a negative value and also returns
            // true.
            if (ts.Days < 1)
            {
                return true;
            }
            return false;
        }

        public DataSet GetCompanyList(string pageSize, string pageStar, string Company_ID, string keys, out int totalCount, out int pageCount)
        {
            return dal.GetCompanyList(pageSize, pageStar, Company_ID, keys, out totalCount, out pageCount);
        }

        public DataSet GetPersonalList(zp_Model.Mzp_Interview Model)
        {
            return dal.GetPersonalList(Model);
        }

        /// <summary>
        /// 删除邀请面试 修改删除标记，1为删除
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ty">0企业删除，1为个人删除</param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public bool DeleteInterview(string id, string ty, string uid)
        {
            return dal.DeleteInterview(id, ty, uid);
        }

        /// <summary>
        /// 邀请面试数
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="ty"></param>
        /// <returns></returns>
        public string GetInterviewCount(string UserID, string ty) 
        {
            return dal.GetInterviewCount(UserID, ty);
        }

        public DataSet GetDataSet(string id)
        {
            return dal.GetDataSet(id);
        }
    }
}
