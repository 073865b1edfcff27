/*
 * Business layer for job postings. Almost every method forwards to one of two DAOs held in fields.
 * zp_ReleaseJobDao handles per-user posting work and paging, and zp_AReleaseJobDao handles
 * listing, searching, lock checks and the ID-only delete. The class's own logic builds an HTML
 * table body of a user's latest postings, flagging those close to their end time. It also turns
 * trade, job and job-sort IDs into names through BasicTableBiz lookups. Paged queries take page
 * start and size as strings and report the total through out parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using zp_Dao;
using zp_Model;
using System.Data;
namespace zp_Biz
{
    public class zp_ReleaseJobBiz
    {
        /// <summary>
        /// Handles inserts, updates, refreshes, paging and per-user queries, and supplies the rows
        /// for GetJobTableHtml.
        /// </summary>
        zp_ReleaseJobDao dal = new zp_ReleaseJobDao();
        /// <summary>
        /// Second DAO, used only by the ID-only delete, the full listing, the keyword search and
        /// IsLock.
        /// </summary>
        zp_AReleaseJobDao dald = new zp_AReleaseJobDao();

        //插入一条招聘信息
        public bool Insert_ReleaseJob(zp_ReleaseJob reljob)
        {
            return dal.Insert_ReleaseJob(reljob);
        }

        //修改招聘信息
        public bool Update_ReleaseJob(zp_ReleaseJob reljob)
        {
            return dal.Update_ReleaseJob(reljob);
        }

        //按rel_ID和userID取出一条信息    
        public zp_ReleaseJob GetOneReleaseJob(zp_ReleaseJob reljob)
        {
            return dal.GetOneReleaseJob(reljob);
        }

        //取出某用户的所有招聘信息
        public DataSet GetReleaseJob(string user_ID)
        {
            return dal.GetReleaseJob(user_ID);
        }

        //删除一条招聘信息
        public bool Delete_ReleaseJob(zp_ReleaseJob reljob,string  rel_ID)
        {
            return dal.Delete_ReleaseJob(reljob,rel_ID);
        }
        #region 重载删除方法，其他地方调用方便
        /// <summary>
        /// Overload that takes only rel_ID and goes to the second DAO, so callers can delete
        /// without building a posting object.
        /// </summary>
        public bool Delete_ReleaseJob(string rel_ID)
        {
            return dald.Delete_ReleaseJob(rel_ID);
        }
        #endregion
        //获得所有职位
        public DataSet GetReleaseJob()
        {
            return dald.GetReleaseJob();
        }
        public DataSet GetReleaseJobSearch(string key)
        {
            return dald.GetReleaseJobSearch(key);
        }
        //根据rel_id返回是否被锁定
        public bool IsLock(string id, string sty)
        {
            return dald.IsLock(id, sty);
        }
        //刷新一条招聘
        public bool Update_ReleaseEditTim(zp_ReleaseJob reljob)
        {
            return dal.Update_ReleaseEditTim(reljob);
        }
        //延期一条招聘
        public bool Update_ReleaseJobEndTime(zp_ReleaseJob reljob)
        {
            return dal.Update_ReleaseJobEndTime(reljob);
        }
        //刷新所有的招聘
        public bool Update_ReleaseEditTimAll(zp_ReleaseJob reljob)
        {
            return dal.Update_ReleaseEditTimAll(reljob);
        }

        //取出某用户的所有招聘信息
        public string GetJobTableHtml(int top,string user_id)
        {

            // Takes the first table of the DAO result; the loop expects the columns rel_ID,
            // rel_Name, rel_EndTime and rel_EditTime in it.
            DataTable dt = dal.GetReleaseJob(user_id,top).Tables[0];
            StringBuilder sb = new StringBuilder();


            // Each posting becomes two table rows, a four-cell data row and a spacer row spanning
            // those four columns, so a user with no postings gets an empty string.
            foreach (DataRow dr in dt.Rows)
            {

                sb.Append(@"<tr  style="""">");
                // The first cell links to the edit page by rel_ID, and the posting name is
                // HTML-encoded before display.
                sb.Append(@"<td class=""companyName"" style=""width:130px;height:20px"">" +
                    "<a href=\"/Company/Company_EditJobPublish.aspx?rel_ID=" + dr["rel_ID"] +
                        "\">" + System.Net.WebUtility.HtmlEncode(dr["rel_Name"].ToString()) + "</a></td>");
                sb.Append(@"<td class=""station"">" + GetEndTim(dr["rel_EndTime"].ToString()) + " </td>");
                // The _etim_ prefix plus rel_ID gives each edit-time cell its own id, which
                // matches the refreshJob(rel_ID) link in the last cell.
                sb.Append(@"<td class=""issueTime"" id=""_etim_" + dr["rel_ID"] + @""">" +
                    "<span>" + dr["rel_EditTime"].ToString() + "</span> </td>");
                sb.Append(@"<td class=""station"">&nbsp;<a href=""javascript:void(0)"" onclick=""refreshJob(" +
                    dr["rel_ID"] + @");"" >刷新</a></td>");
                sb.Append(@"</tr>");
                sb.Append(@" <tr class=""getlist_line""><td colspan=""4""></td></tr>");

            }
            return sb.ToString();
        }

        private string GetEndTim(string tim)
        {
            // A posting is shown as ended from three days before its end time. With the end two
            // days ahead, end minus 3 days is yesterday, which is not after now, so the date shows
            // in red with the closed marker; five days ahead shows the plain date.
            if ((DateTime.Parse(tim).AddDays(-3)) <= DateTime.Now)
            {
                return "<font color='Red' >" + DateTime.Parse(tim).ToString("yyyy-MM-dd") + "[已截止]</font>";
            }
            else
                return DateTime.Parse(tim).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Returns the DAO's count as a string, not a number.
        /// </summary>
        public string ToUserReleaseJobCount(string user_ID)
        {
            return dal.ToUserReleaseJobCount(user_ID);
        }

        public DataSet GetOneRelJobByComIDRelID(string com_ID, string rel_ID, int user_ID)
        {
            return dal.GetOneRelJobByComIDRelID(com_ID, rel_ID, user_ID);
        }
        public DataSet GetOneJob(string rel_ID, int user_ID)
        {
            return dal.GetOneJob(rel_ID, user_ID);
        }
        public DataSet GetTop4RelNameByComID(string user_ID)
        {
            return dal.GetTop4RelNameByComID(user_ID);
        }

        //在线发布招聘分页
        //取出某用户的所有招聘信息

        public DataSet GetReleaseJob(string pageSize, string pageStar, string user_ID, string keys, out  int totalCount, out  int pageCount)
        {
            return dal.GetReleaseJob(pageSize, pageStar, user_ID, keys, out totalCount, out pageCount);
        }
        //前台职位分页
        public DataSet GetReleaseJobByJobID(string job_ID, string pageStar, string pageSize, out  int totalCount)
        {
            return dal.GetReleaseJobByJobID(job_ID, pageStar, pageSize, out  totalCount);
        }
        //分页
        public DataSet GetReleaseJobBySortID(string sort_ID, string pageStar, string pageSize, out  int totalCount)
        {
            return dal.GetReleaseJobBySortID(sort_ID, pageStar, pageSize, out  totalCount);
        }
        //分页
        public DataSet GetReleaseJobByTradeID(string trade_ID, string pageStar, string pageSize, out  int totalCount)
        {
            return dal.GetReleaseJobByTradeID(trade_ID, pageStar, pageSize, out  totalCount);
        }
        public DataSet GetRelNameByComID(string com_ID)
        {
            return dal.GetRelNameByComID(com_ID);
        }
        public DataSet GetRelNameWap(string com_ID)
        {
            return dal.GetRelNameWap(com_ID);
        }
        //根据rel_id求得com_uid 
        public zp_ReleaseJob GetComUserID(string relid)
        {
            return dal.GetComUserID(relid);
        }
        
        //以行业搜索
        public DataSet GetReleaseJobByTradeID(string trade_ID)
        {
            return dal.GetReleaseJobByTradeID(trade_ID);
        }
        //以职位搜索
        public DataSet GetReleaseJobByJobID(string job_ID)
        {
            return dal.GetReleaseJobByJobID(job_ID);
        }
        //以职位类别搜索
        public DataSet GetReleaseJobBySortID(string sort_ID)
        {
            return dal.GetReleaseJobBySortID(sort_ID);
        }
        /// <summary>
        /// The condition string goes to the DAO unchanged, with no checks here.
        /// </summary>
        public DataSet SelectRelByCondition(string condition)
        {
            return dal.SelectRelByCondition(condition);
        }
        public DataSet SelectRelByCondition(string condition,int top)
        {
            return dal.SelectRelByCondition(condition,top);
        }
        //得到所有的招聘信息
        public DataSet GetAllReleaseJob()
        {
            return dal.GetAllReleaseJob();
        }
        public DataSet GetAllReleaseJob(int top)
        {
            return dal.GetAllReleaseJob(top);
        }

        //find all releaseJob
        public List<MCompanyAndJob> GetReleaseJobTopCom(string top)
        {
            return dal.GetReleaseJobTopCom(top);
        }

        //---最新更新的职位
        public DataSet GetNewJobTopCom(string top)
        {
            return dal.GetNewJobTopCom(top);
        }
        public DataSet GetNewJobTopCom(string top, string strWhere)
        {
            return dal.GetNewJobTopCom(top,strWhere);
        }
       
        public DataSet GetReleasePage(string pageStar, string pageSize, out  int totalCount)
        {
            return dal.GetReleasePage(pageStar, pageSize, out  totalCount);
        }
        //带条件
        public DataSet GetReleasePage(string strWhere, string pageStar, string pageSize, out  int totalCount)
        {
            return dal.GetReleasePage(strWhere,pageStar, pageSize, out  totalCount);
        }

        //---各行业热门职位
        public List<MCompanyAndJob> GetNewJobTrade(int top, string trade_ID)
        {
            return dal.GetNewJobTrade(top, trade_ID);
        }

        public DataSet GetHotSort()
        {
            return dal.GetHotSort();
        }
        public DataSet GetHotTrade()
        {
            return dal.GetHotTrade();
        }
        /// <summary>
        /// check trade_id available
        /// </summary>
        /// <param name="tid"></param>
        /// <returns></returns>
        public string IsExistTradeID(string tid)
        {
            // Turns a trade ID into its trade name through BasicTableBiz, returning an empty
            // string when no row matches.
            BasicTableBiz bd = new BasicTableBiz();
            DataSet ds = bd.GetTradeByTradeID("trade_ID", tid);
            try
            {
                // The DataSet must hold a table named zp_Trade; otherwise the indexer yields null,
                // and both this access and the one in finally throw.
                if (ds.Tables["zp_Trade"].Rows.Count != 0)
                {
                    return ds.Tables["zp_Trade"].Rows[0]["trade_Name"].ToString();
                }
                else
                    return "";
            }
            finally
            {
                // The finally block runs on both returns, after the name has already been read
                // into a string.
                ds.Tables["zp_Trade"].Dispose();
            }
        }
        /// <summary>
        /// Same pattern as IsExistTradeID for job IDs, reading job_Name from the zp_Job table.
        /// </summary>
        public string IsExistJobID(string jid)
        {
            BasicTableBiz bd = new BasicTableBiz();
            DataSet ds = bd.GetJobByJobID("job_ID", jid);
            try
            {
                if (ds.Tables["zp_Job"].Rows.Count != 0)
                {
                    return ds.Tables["zp_Job"].Rows[0]["job_Name"].ToString();
                }
                else
                    return "";
            }
            finally
            {
                ds.Tables["zp_Job"].Dispose();
            }
        }
        /// <summary>
        /// Same pattern for job-sort IDs, reading sort_Name from the zp_JobSort table.
        /// </summary>
        public string IsExistSortID(string sid)
        {
            BasicTableBiz bd = new BasicTableBiz();
            DataSet ds = bd.GetJobSortBySortID("sort_ID", sid);
            try
            {
                if (ds.Tables["zp_JobSort"].Rows.Count != 0)
                {
                    return ds.Tables["zp_JobSort"].Rows[0]["sort_Name"].ToString();
                }
                else
                    return "";
            }
            finally
            {
                ds.Tables["zp_JobSort"].Dispose();
            }
        }
        /// <summary>
        /// Paged advanced search; the filter values, page start and size and otherWhere go to the
        /// DAO as they are, and the match count comes back in totalCount.
        /// </summary>
        public DataSet AdvanceSearch(string sort_ID, int trade_ID, string name, int qua_ID, int exp_ID, int money_ID, int date, int jn_ID,int jo_ID, string pageStar, string pageSize, out int totalCount, string otherWhere)
        {
            return dal.AdvanceSearch(sort_ID, trade_ID, name, qua_ID, exp_ID, money_ID, date, jn_ID,jo_ID, pageStar, pageSize, out totalCount, otherWhere);
        }

        /// <summary>
        /// Unpaged variant limited by top, with no otherWhere argument.
        /// </summary>
        public DataSet AdvanceSearch(string sort_ID, int trade_ID, string name, int qua_ID, int exp_ID, int money_ID, int date, int jn_ID,int jo_ID,int top)
        {
            return dal.AdvanceSearch(sort_ID, trade_ID, name, qua_ID, exp_ID, money_ID, date, jn_ID,jo_ID, top);
        }
        //剩余百日天数提示代码
        public DataTable BaiJobDate(string strWhere)
        {
            return dal.BaiJobDate(strWhere);
        }
    }
}
