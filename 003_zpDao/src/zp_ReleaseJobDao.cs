/*
 * Reads and writes job postings in zp_ReleaseJob, together with their links to companies, lookup
 * tables and dependent tables, on SQL Server. The work runs through SqlHelper, through
 * SqlDataAdapter, or through the paging procedure proc_DataPagination. Each write stamps edit
 * times from the current clock and also refreshes zp_Company.com_Date for the same user. Reads
 * return a filled zp_ReleaseJob, a list of MCompanyAndJob, or a raw DataSet, whose table is
 * usually named zp_ReleaseJob. Paged searches build a WHERE fragment and pass it to GetReleasePage
 * or straight to the procedure, after SafeIdList has reduced any id strings to integers.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Job.DBUtility;
using Job.Common;
using zp_Model;
namespace zp_Dao
{
   /// <summary>
   /// Keeps no state between calls except the scratch sql string and the connection string read
   /// when the instance is created. The cross-calls are these: both refresh methods call
   /// Update_ReleaseJobEndTime, several paged lookups delegate to GetReleasePage, and the
   /// one-argument GetNewJobTopCom forwards to its two-argument form.
   /// </summary>
   public class zp_ReleaseJobDao
    {
        /// <summary>
        /// Scratch text for the current statement. Each method that uses it assigns a complete new
        /// value before executing, so no text carries over from an earlier call.
        /// </summary>
        string sql="";
        /// <summary>
        /// Connection string fetched once per instance and reused by the adapter-based queries. The
        /// procedure calls fetch it again through GetConnectionStringDao.GetConn().
        /// </summary>
        string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 只保留逗号分隔的整数编号
        /// </summary>
        private static string SafeIdList(string ids)
        {
            // Null or empty input is returned unchanged, so a caller passing null gets null back
            // and a caller passing an empty string gets an empty string back.
            if (string.IsNullOrEmpty(ids))
                return ids;
            // Collects the surviving tokens in input order, so the order of ids is kept.
            List<string> parts = new List<string>();
            // Splits on commas and keeps a token only if it trims to an int. Tokens that do not
            // parse are dropped, so ' 12, x,007' keeps 12 and 7.
            foreach (string part in ids.Split(','))
            {
                int n;
                // n.ToString() writes the number back out in canonical form, stripping spaces and
                // leading zeros: '007' becomes '7', and '-3' stays '-3'.
                if (int.TryParse(part.Trim(), out n))
                    parts.Add(n.ToString());
            }
            // Joins the kept numbers with commas. If no token parses the result is an empty
            // string, so 'a,b' gives ''.
            return string.Join(",", parts);
        }

        /// <summary>
        /// 插入发布的招聘信息
        /// </summary>
        /// <param name="reljob"></param>
        /// <returns></returns>
        public bool Insert_ReleaseJob(zp_ReleaseJob reljob)
        { 
            
            // One batch holds two statements: the posting insert, then a com_Date refresh on
            // zp_Company for the same user_ID. Both take their values from the single parameter
            // array below.
            sql = "insert into zp_ReleaseJob(rel_Name,user_ID,com_ID,rel_CreateTime,rel_EditTime,"+
                  "job_ID,sort_ID,jn_ID,rel_EndTime,rel_Number,rel_Description,money_ID,rel_Deal,exp_ID,"+
                  "qua_ID,lan_ID,lq_ID,rel_Rest,ct_Code,ct_Code_Are,ct_Code_Are1,sex,age) " +
                  "values(@rel_Name,@user_ID,@com_ID,@rel_CreateTime,@rel_EditTime,@job_ID,@sort_ID,@jn_ID," +
                  "@rel_EndTime,@rel_Number,@rel_Description,@money_ID,@rel_Deal,@exp_ID,@qua_ID,@lan_ID,@lq_ID,@rel_Rest,"+
                  "@ct_Code,@ct_Code_Are,@ct_Code_Are1,@sex,@age);update zp_Company set com_Date=@com_Date where user_ID=@user_ID";

            // rel_CreateTime is written as yyyy-MM-dd only, while rel_EditTime and com_Date get a
            // full timestamp from the same clock. An empty Rel_EndTime defaults to today plus 30
            // days.
            SqlParameter[] param = new SqlParameter[] 
            { 
                 new SqlParameter("@rel_Name",reljob.Rel_Name), 
                 new SqlParameter("@user_ID",reljob.User_ID), 
                 new SqlParameter("@com_ID",reljob.Com_ID), 
                 new SqlParameter("@rel_CreateTime",DateTime.Now.ToString("yyyy-MM-dd")), 
                 new SqlParameter("@rel_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), 
                 new SqlParameter("@job_ID",reljob.Job_ID), 
                 new SqlParameter("@sort_ID",reljob.Sort_ID), 
                 new SqlParameter("@jn_ID",reljob.Jn_ID), 
                 new SqlParameter("@rel_EndTime",string.IsNullOrEmpty(reljob.Rel_EndTime)? DateTime.Now.AddDays(30).ToString("yyyy-MM-dd"):reljob.Rel_EndTime), 
                 new SqlParameter("@rel_Number",reljob.Rel_Number), 
                 new SqlParameter("@rel_Description",reljob.Rel_Description), 
                 new SqlParameter("@money_ID",reljob.Money_ID), 
                 new SqlParameter("@rel_Deal",reljob.Rel_Deal), 
                 new SqlParameter("@exp_ID",reljob.Exp_ID), 
                 new SqlParameter("@qua_ID",reljob.Qua_ID), 
                 new SqlParameter("@lan_ID",reljob.Lan_ID), 
                 new SqlParameter("@lq_ID",reljob.Lq_ID), 
                 new SqlParameter("@rel_Rest",reljob.Rel_Rest), 
                 new SqlParameter("@com_Date",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                 new SqlParameter("@ct_Code",reljob.ct_Code),
                 new SqlParameter("@ct_Code_Are",reljob.ct_Code_Are),
                 new SqlParameter("@ct_Code_Are1",reljob.ct_Code_Are1),
                 new SqlParameter("@sex",reljob.Sex),
                 new SqlParameter("@age",reljob.Age),
             }; 
                int result;
                // The helper's return value is converted to int, and the insert counts as
                // successful when that value is positive.
                result=Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text,param) );
                return  result > 0; 
        }

        /// <summary>
        /// 更新发布的招聘信息
        /// </summary>
        /// <param name="reljob"></param>
        /// <returns></returns>
        public bool Update_ReleaseJob(zp_ReleaseJob reljob)
        {   
          // Matches on both user_ID and rel_ID, so a posting changes only when it belongs to the
          // given user. user_ID and rel_CreateTime themselves are never rewritten; the second
          // statement refreshes the company date.
          sql = "update zp_ReleaseJob set rel_Name=@rel_Name,com_ID=@com_ID,rel_EditTime=@rel_EditTime,"+
                "job_ID=@job_ID,sort_ID=@sort_ID,jn_ID=@jn_ID,rel_EndTime=@rel_EndTime,"+
                "rel_Number=@rel_Number,rel_Description=@rel_Description,money_ID=@money_ID,rel_Deal=@rel_Deal,"+
                "exp_ID=@exp_ID,qua_ID=@qua_ID,lan_ID=@lan_ID,lq_ID=@lq_ID,rel_Rest=@rel_Rest,"+
                "ct_Code=@ct_Code,ct_Code_Are=@ct_Code_Are,ct_Code_Are1=@ct_Code_Are1,"+
                "sex=@sex,age=@age where user_ID=@user_ID and rel_ID=@rel_ID;update zp_Company set com_Date=@com_Date where user_ID=@user_ID";

             // A missing Rel_EndTime defaults to today plus 7 days here, not the 30 days used on
             // insert. rel_EditTime and com_Date both receive the current timestamp.
             SqlParameter[] param = new SqlParameter[] 
            { 
                 new SqlParameter("@rel_Name",reljob.Rel_Name), 
                 new SqlParameter("@com_ID",reljob.Com_ID),  
                 new SqlParameter("@rel_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), 
                 new SqlParameter("@job_ID",reljob.Job_ID), 
                 new SqlParameter("@sort_ID",reljob.Sort_ID), 
                 new SqlParameter("@jn_ID",reljob.Jn_ID), 
                 new SqlParameter("@rel_EndTime",string.IsNullOrEmpty(reljob.Rel_EndTime)? DateTime.Now.AddDays(7).ToString("yyyy-MM-dd"):reljob.Rel_EndTime), 
                 new SqlParameter("@rel_Number",reljob.Rel_Number), 
                 new SqlParameter("@rel_Description",reljob.Rel_Description), 
                 new SqlParameter("@money_ID",reljob.Money_ID), 
                 new SqlParameter("@rel_Deal",reljob.Rel_Deal), 
                 new SqlParameter("@exp_ID",reljob.Exp_ID), 
                 new SqlParameter("@qua_ID",reljob.Qua_ID), 
                 new SqlParameter("@lan_ID",reljob.Lan_ID), 
                 new SqlParameter("@lq_ID",reljob.Lq_ID), 
                 new SqlParameter("@rel_Rest",reljob.Rel_Rest),
                 new SqlParameter("@user_ID",reljob.User_ID), 
                 new SqlParameter("@rel_ID",reljob.Rel_ID), 
                 new SqlParameter("@com_Date",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),  
                 new SqlParameter("@ct_Code",reljob.ct_Code),
                 new SqlParameter("@ct_Code_Are",reljob.ct_Code_Are),
                 new SqlParameter("@ct_Code_Are1",reljob.ct_Code_Are1),
                 new SqlParameter("@sex",reljob.Sex),
                 new SqlParameter("@age",reljob.Age),
            }; 
                 
             // Returns true when the helper reports a positive count for the batch.
             return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param) > 0; 
        }

        /// <summary>
        /// 更新发布的招聘信息截至日期
        /// </summary>
        /// <param name="reljob"></param>
        /// <returns></returns>
        public bool Update_ReleaseJobEndTime(zp_ReleaseJob reljob)
        {

            // Changes only the end date and edit time, again limited to the user's own posting,
            // and refreshes the company's com_Date alongside.
            sql = "update zp_ReleaseJob set rel_EditTime=@rel_EditTime,rel_EndTime=@rel_EndTime where user_ID=@user_ID and rel_ID=@rel_ID;update zp_Company set com_Date=@com_Date where user_ID=@user_ID";

            // Callers may pass a model with only User_ID and Rel_ID set. The empty Rel_EndTime
            // then becomes today plus 7 days, which is how both refresh methods re-list expired
            // postings.
            SqlParameter[] param = new SqlParameter[] 
            { 
                 new SqlParameter("@rel_EndTime",string.IsNullOrEmpty(reljob.Rel_EndTime)? DateTime.Now.AddDays(7).ToString("yyyy-MM-dd"):reljob.Rel_EndTime),
                 new SqlParameter("@rel_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),  
                 new SqlParameter("@user_ID",reljob.User_ID), 
                 new SqlParameter("@rel_ID",reljob.Rel_ID),
                 new SqlParameter("@com_Date",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
            }; 
                 
             return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param) > 0; 
        }


        /// <summary>
        /// 获取一条发布的信息
        /// </summary>
        /// <param name=""></param>
        /// <returns></returns>
        public zp_ReleaseJob GetOneReleaseJob(zp_ReleaseJob reljob)
        {

            // Returned even when no row matches, so callers receive a default model rather than
            // null and must check fields such as Rel_ID.
            zp_ReleaseJob reljobmodel = new zp_ReleaseJob();

             sql = "select rel_ID,rel_Name,ct_Code,ct_Code_Are,ct_Code_Are1,user_ID,com_ID,rel_CreateTime,"+
                "rel_EditTime,job_ID,sort_ID,jn_ID,rel_EndTime,rel_Number,rel_Description,"+
                "money_ID,rel_Deal,exp_ID,qua_ID,lan_ID,lq_ID,rel_Rest,sex,age from zp_ReleaseJob where user_ID=@user_ID and rel_ID=@rel_ID";

            // Both ids are required, so the lookup succeeds only when the posting belongs to that
            // user.
            SqlParameter[] param = new SqlParameter[] 
            { 
                new SqlParameter("@user_ID",reljob.User_ID), 
                new SqlParameter("@rel_ID",reljob.Rel_ID), 
            };

            SqlDataReader sdr = SqlHelper.ExecuteReader(sql, CommandType.Text,param);
            // Only the first row is copied, since user_ID together with rel_ID is expected to
            // identify a single posting.
            if (sdr.Read())
            {
                // Integer columns are parsed from their string form. A NULL value renders as an
                // empty string and makes Convert.ToInt32 throw FormatException, so these columns
                // must be non-NULL.
                reljobmodel.Rel_ID = Convert.ToInt32(sdr["rel_ID"].ToString());
                reljobmodel.Rel_Name = sdr["rel_Name"].ToString();
                reljobmodel.User_ID = Convert.ToInt32(sdr["user_ID"].ToString());
                reljobmodel.Com_ID = Convert.ToInt32(sdr["com_ID"].ToString());
                reljobmodel.Rel_CreateTime = sdr["rel_CreateTime"].ToString();
                reljobmodel.Rel_EditTime = sdr["rel_EditTime"].ToString();
                reljobmodel.Sort_ID = Convert.ToInt32(sdr["sort_ID"].ToString());
                reljobmodel.Job_ID = Convert.ToInt32(sdr["job_ID"].ToString());
                reljobmodel.Jn_ID = Convert.ToInt32(sdr["jn_ID"].ToString()); 
                reljobmodel.Rel_EndTime = sdr["rel_EndTime"].ToString(); 
                reljobmodel.Rel_Number = sdr["rel_Number"].ToString();
                reljobmodel.Rel_Description = sdr["rel_Description"].ToString();
                reljobmodel.Money_ID = Convert.ToInt32(sdr["money_ID"].ToString());
                reljobmodel.Rel_Deal = sdr["rel_Deal"].ToString();
                reljobmodel.Exp_ID = Convert.ToInt32(sdr["exp_ID"].ToString());
                reljobmodel.Qua_ID = Convert.ToInt32(sdr["qua_ID"].ToString());
                reljobmodel.Lan_ID = Convert.ToInt32(sdr["lan_ID"].ToString());
                reljobmodel.Lq_ID = Convert.ToInt32(sdr["lq_ID"].ToString());
                reljobmodel.Rel_Rest = sdr["rel_Rest"].ToString();
                // The area codes and sex are read through ConvertHelper.ToInt32 on the raw value
                // rather than through string parsing.
                reljobmodel.ct_Code = ConvertHelper.ToInt32(sdr["ct_Code"]);
                reljobmodel.ct_Code_Are = ConvertHelper.ToInt32(sdr["ct_Code_Are"]);
                reljobmodel.ct_Code_Are1 = ConvertHelper.ToInt32(sdr["ct_Code_Are1"]);
                reljobmodel.Sex = ConvertHelper.ToInt32(sdr["sex"]);
                reljobmodel.Age = sdr["age"].ToString();
            }
            // The reader is closed and disposed only after the row has been copied into the model.
            sdr.Close();
            sdr.Dispose();

            return reljobmodel;
        }


        /// <summary>
        /// 删除一条或多条发布的招聘信息
        /// </summary>
        /// <param name="reljob"></param>
        /// <returns></returns>
        public bool Delete_ReleaseJob(zp_ReleaseJob reljob,string rel_ID)
        {
            // Records success, so that the scope below is completed only after every statement has
            // run.
            bool del=false;
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = System.Transactions.TransactionManager.DefaultTimeout;
            // Required joins an ambient transaction if one exists, or starts a new one, at
            // ReadCommitted with the manager's default timeout. Connections opened inside the
            // scope can enlist in it.
            TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options);
            try
            {
                // Reduces the id list to integers before it is spliced into the IN clauses, so '5,
                // 9' becomes '5,9'.
                rel_ID = SafeIdList(rel_ID);
                // Deletion is always limited to the given user's postings, so ids that belong to
                // other users stay in place.
                sql = "delete from zp_ReleaseJob where user_ID=@user_ID";
                SqlParameter p_userid = new SqlParameter("@user_ID", reljob.User_ID);
                SqlParameter p_relid = new SqlParameter();

                // A list with no commas, including an empty one, is bound as the @rel_ID
                // parameter. A list with several ids is spliced into an IN clause instead, so
                // '5,9' gives 'rel_ID in (5,9)'.
                if (rel_ID.Split(',').Length == 1)
                {
                    sql = sql + " and rel_ID=@rel_ID";
                    p_relid = new SqlParameter("@rel_ID", rel_ID);
                }
                else if (rel_ID.Split(',').Length>1)
                {
                    sql = sql + " and rel_ID in (" + rel_ID+")";
                    p_relid = new SqlParameter("@rel_ID", rel_ID);
                }

                SqlParameter[] param = new SqlParameter[] { p_userid, p_relid };
                // The main delete must run first, because the three cleanup statements only remove
                // links whose posting is already gone.
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);


                // Removes zp_CompanyResume links only for listed ids that no longer exist in
                // zp_ReleaseJob. Ids that survived the delete above, for example because they
                // belong to another user, keep their links.
                string sqlCompanyResume = "delete from zp_CompanyResume where rel_ID in (" + rel_ID + ") and rel_ID not in (select rel_ID from zp_ReleaseJob)";
                SqlHelper.ExecuteNonQuery(sqlCompanyResume, CommandType.Text, new SqlParameter("@rel_ID", rel_ID));
                //删除职位申请表
                string sqlZPJobApply = "delete from zp_JobApply where rel_ID in (" + rel_ID + ") and rel_ID not in (select rel_ID from zp_ReleaseJob)";
                // Same rule as the statement above, applied to applications: rows go only when
                // their posting is absent.
                SqlHelper.ExecuteNonQuery(sqlZPJobApply, CommandType.Text, new SqlParameter("@rel_ID", rel_ID));

                //删除职位收藏表
                string sqlZPJobStow = "delete from zp_JobStow where rel_ID in (" + rel_ID + ") and rel_ID not in (select rel_ID from zp_ReleaseJob)";
                // Same rule again for saved postings, so every dependent table is cleaned only for
                // postings that were actually removed.
                SqlHelper.ExecuteNonQuery(sqlZPJobStow, CommandType.Text, new SqlParameter("@rel_ID", rel_ID));

                // Reached only when no statement threw.
                del = true;
            }
            catch (SqlException)
            {
                // A SqlException from any statement marks failure, so Complete is skipped.
                del = false;
            }
            // Complete followed by Dispose commits the enlisted work, while Dispose without
            // Complete rolls it back. The posting delete and the cleanup therefore succeed or fail
            // together.
            if (del)
                scope.Complete();
            scope.Dispose();
            return del;
        }

       /// <summary>
       /// 获取某会员的发布的所有信息
       /// </summary>
       /// <param name="user_ID"></param>
       /// <returns></returns>
        public DataSet GetReleaseJob(string user_ID)
        {
             // Returns every posting of the user, most recently edited first, including the
             // rel_Count column.
             sql = "select rel_ID,rel_Name,user_ID,com_ID,rel_CreateTime,rel_EditTime,sort_ID,jn_ID,rel_EndTime,"+
                   "rel_Number,rel_Description,money_ID,rel_Deal,exp_ID,qua_ID,lan_ID,lq_ID,rel_Rest,rel_Count from zp_ReleaseJob where user_ID=@user_ID order by rel_EditTime desc";
            
            // The adapter opens and closes the connection itself during Fill, and the result table
            // is named zp_ReleaseJob.
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID); 
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();

            return ds;
        }

        /// <summary>
        /// 获取当前页的职位详细信息
        /// </summary> 
        public DataSet GetReleaseJob(string pageSize, string pageStar, string user_ID,string keys, out int totalCount, out int pageCount)
        {
            // The user id passes through SafeIdList before being spliced in. The keyword filter
            // doubles single quotes, so "it's" becomes "it''s" inside the LIKE literal.
            string strWhere = " [user_ID]=" + SafeIdList(user_ID) + " ";
            if (!string.IsNullOrEmpty(keys))
            {
                strWhere += " and rel_Name like '%" + keys.Replace("'", "''") + "%' ";
            }
            // A requested page of "0" is sent to the procedure as page 1.
            if (pageStar == "0")
                pageStar = "1";
            // Parameter names and order follow proc_DataPagination: fields, table expression,
            // where text, order by, page size, current page, then page count and record count.
            IDataParameter[] parameters ={   
                                             new SqlParameter("@strFields", SqlDbType.VarChar),   
                                             new SqlParameter("@strTableName", SqlDbType.VarChar),   
                                             new SqlParameter("@strWhere", SqlDbType.VarChar), 
                                             new SqlParameter("@strOrderBy", SqlDbType.VarChar),   
                                             new SqlParameter("@PageSize", SqlDbType.Int), 
                                             new SqlParameter("@CurrentPage", SqlDbType.Int), 
                                             new SqlParameter("@PageCount", SqlDbType.Int),  
                                             new SqlParameter("@RecordCount", SqlDbType.Int)       
                                         };
            parameters[0].Value = "rel_ID,rel_Name,user_ID,com_ID,rel_CreateTime,rel_EditTime,rel_EndTime,rel_Number,rel_Count,IsLock";
            parameters[1].Value = "zp_ReleaseJob";
            parameters[2].Value = strWhere;
            parameters[3].Value = "  rel_EditTime desc";
            parameters[4].Value =  pageSize;
            parameters[5].Value =  pageStar;
            // Both counts are marked Output so their values can be read back after the call.
            parameters[6].Value = 0; parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Value = 0; parameters[7].Direction = ParameterDirection.Output;

            DataSet ds = SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), parameters);
            // Read only after RunProcedure has returned. RecordCount feeds totalCount and
            // PageCount feeds pageCount.
            totalCount = int.Parse(parameters[7].Value.ToString());
            pageCount = int.Parse(parameters[6].Value.ToString());
            return ds;
        }

        /// <summary>
        /// 获取某会员的发布的所有信息（限制行数的）
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetReleaseJob(string user_ID, int top)
        {
             // top is an int and is formatted straight into the text. Postings ending soonest come
             // first, with ties ordered by the newest edit.
             sql = "select top "+top+" rel_ID,rel_Name,user_ID,com_ID,rel_CreateTime,rel_EditTime,rel_EndTime from zp_ReleaseJob where user_ID=@user_ID order by rel_EndTime asc,rel_EditTime desc";
            
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID); 
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();

            return ds;
        }

        /// <summary>
        /// 得到某用户的职位总数
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public string ToUserReleaseJobCount(string user_ID)
        {
            // count(*) without GROUP BY always yields exactly one row, so Rows[0][0] exists even
            // for a user with no postings and comes back as "0".
            sql = "select count(*) from zp_ReleaseJob where user_ID=@user_ID ";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();

            return ds.Tables[0].Rows[0][0].ToString();
        }

        /// <summary>
        /// 更新发布的招聘信息刷新时间
        /// </summary>
        /// <param name="reljob"></param>
        /// <returns></returns>
        public bool Update_ReleaseEditTim(zp_ReleaseJob reljob)
        {
            // Normal path: refreshes the edit time of one posting and the company date, leaving
            // the end date unchanged.
            sql = "update zp_ReleaseJob set rel_EditTime=@rel_EditTime where user_ID=@user_ID and rel_ID=@rel_ID;update zp_Company set com_Date=@com_Date where user_ID=@user_ID";

            SqlParameter[] param = new SqlParameter[] 
            { 
                 new SqlParameter("@rel_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),  
                 new SqlParameter("@user_ID",reljob.User_ID), 
                 new SqlParameter("@rel_ID",reljob.Rel_ID),
                 new SqlParameter("@com_Date",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
            }; 
            //职位发布时间到期下架
            string sqlstr = "select rel_EndTime from zp_ReleaseJob where user_ID=" + reljob.User_ID + " and rel_ID=" + reljob.Rel_ID + "";
            // Reads the posting's end date first, to choose between a plain refresh and re-listing
            // the posting.
            DataTable dtrel = SqlHelper.Query(sqlstr).Tables[0];
            // When no posting matches, the method falls through to the normal batch.
            if (dtrel.Rows.Count > 0)
            {
                // An end date at or before now means the posting has expired. A fresh model
                // carrying only User_ID and Rel_ID goes to Update_ReleaseJobEndTime, which sets
                // the end date to today plus 7 days along with the edit time and company date. Its
                // result is returned and the batch above is not run.
                if (ConvertHelper.ToDateTime(dtrel.Rows[0][0]) <= DateTime.Now)
                {
                    zp_ReleaseJob reljobupEnd = new zp_ReleaseJob();
                    reljobupEnd.User_ID = reljob.User_ID;
                    reljobupEnd.Rel_ID = reljob.Rel_ID;
                    return Update_ReleaseJobEndTime(reljobupEnd);
                }
            }
            // Reached only for a posting that has not expired or was not found.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param) > 0;
        }


        /// <summary>
        /// 更新发布的招聘信息刷新时间
        /// </summary>
        /// <param name="reljob"></param>
        /// <returns></returns>
        public bool Update_ReleaseEditTimAll(zp_ReleaseJob reljob)
        {
            // Refreshes the edit time on every posting of the user and the company date in one
            // batch.
            sql = "update zp_ReleaseJob set rel_EditTime=@rel_EditTime where user_ID=@user_ID;update zp_Company set com_Date=@com_Date where user_ID=@user_ID";

            SqlParameter[] param = new SqlParameter[] 
            { 
                 new SqlParameter("@rel_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),  
                 new SqlParameter("@user_ID",reljob.User_ID),  
                 new SqlParameter("@com_Date",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
            };
            //职位发布时间到期下架
            string sqlstr = "select rel_EndTime,rel_ID from zp_ReleaseJob where user_ID=" + reljob.User_ID + "";
            // Loads every posting's end date and id for the user so that each can be checked for
            // expiry.
            DataTable dtrel = SqlHelper.Query(sqlstr).Tables[0];
            if (dtrel.Rows.Count > 0)
            {
                foreach (DataRow dr in dtrel.Rows)
                {
                    // Each posting whose end date is at or before now is re-listed on its own
                    // through Update_ReleaseJobEndTime. Those return values are not used, and the
                    // refresh of all postings below runs afterwards in every case.
                    if (ConvertHelper.ToDateTime(dr["rel_EndTime"]) <= DateTime.Now)
                    {
                        zp_ReleaseJob reljobupEnd = new zp_ReleaseJob();
                        reljobupEnd.User_ID = reljob.User_ID;
                        // Column lookup on a DataRow falls back to a case-insensitive match, so
                        // 'Rel_ID' finds the selected rel_ID column.
                        reljobupEnd.Rel_ID = ConvertHelper.ToInt32(dr["Rel_ID"]);
                        Update_ReleaseJobEndTime(reljobupEnd);
                    }
                }
            }
            // Whatever the loop did, the result reflects only this final batch.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param) > 0;
        }



        /// <summary>
        /// 获取首页主打企业2.0版Top5
        /// </summary>
        /// <param name="reljob"></param>
        /// <returns></returns>
        public List<MCompanyAndJob> GetReleaseJobTopCom(string top)
        {

           // Calls proRecommendIndexComJob with a single int parameter, @inttop. The string top is
           // converted to int when the command runs.
           SqlParameter[] param = new SqlParameter[] 
            { 
                 new SqlParameter("@inttop",SqlDbType.Int),   
            };
           param[0].Value = top;
           DataSet ds = SqlHelper.RunProcedure("proRecommendIndexComJob", GetConnectionStringDao.GetConn(), param);

           List<MCompanyAndJob> ReleaseJobTopCom = new List<MCompanyAndJob>();
           // Maps each row of the first result table into MCompanyAndJob, with P_UserPhotoPath
           // stored as Photo. int.Parse requires com_ID and rel_ID to hold numbers.
           foreach (DataRow r in ds.Tables[0].Rows)
           {
               ReleaseJobTopCom.Add(
                   new MCompanyAndJob()
                   {
                       Com_ID = int.Parse(r["com_ID"].ToString()),
                       Com_Name = r["com_Name"].ToString(),
                       Rel_ID = int.Parse(r["rel_ID"].ToString()),
                       Rel_Name = r["rel_Name"].ToString(),
                       Photo = r["P_UserPhotoPath"].ToString()
                   }
                   );
           }
           return ReleaseJobTopCom;
        }

        /// <summary>
        /// 获取首页企让天下的企业
        /// </summary> 
        public DataSet GetNewJobTopCom(string top,string strWhere)
        {
            // Groups postings by company, so each company appears once with its latest posting
            // edit time as reditTime, newest first. Only users of user_type 1, companies with
            // Status 1 and postings whose IsLock is not 2 count. strWhere is appended as raw SQL
            // and must start with ' and' or be empty, and top must be a single integer string.
            sql = "select top " + SafeIdList(top) + " c.com_Name,c.com_ID,c.user_ID,max(r.rel_EditTime) as reditTime from zp_Company c , zp_User u ,zp_ReleaseJob r where u.user_type=1 and c.user_ID=u.user_ID and c.user_ID=r.user_ID and  c.Status=1 and r.IsLock<>2  " + strWhere + " group by com_Name,c.com_ID ,c.user_ID  order by reditTime desc ";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();
            return ds;
        }
        /// <summary>
        /// Same query with no extra filter.
        /// </summary>
        public DataSet GetNewJobTopCom(string top)
        {
            return GetNewJobTopCom(top, "");
        }
        /// <summary>
        /// 获取首页推荐行业的企业
        /// </summary>
        /// <param name="reljob"></param>
        /// <returns></returns>
        public List<MCompanyAndJob> GetNewJobTrade(int top, string trade_ID)
        {

            // Parameter order follows prTradeComJob: trade id as @trid, row count as @inttop. The
            // trade_ID string is converted to int when the command runs.
            SqlParameter[] param = new SqlParameter[] 
            { 
                 new SqlParameter("@trid",SqlDbType.Int),   
                 new SqlParameter("@inttop",SqlDbType.Int),     
            };
            param[0].Value = trade_ID;
            param[1].Value = top;
            DataSet ds = SqlHelper.RunProcedure("prTradeComJob", GetConnectionStringDao.GetConn(), param);

            List<MCompanyAndJob> TradeTopCom = new List<MCompanyAndJob>();
            // Maps each row into MCompanyAndJob without a photo path, unlike the recommendation
            // list.
            foreach(DataRow r in ds.Tables[0].Rows)
            {
                TradeTopCom.Add(
                    new MCompanyAndJob()
                    {
                        Com_ID = int.Parse(r["com_ID"].ToString()),
                        Com_Name = r["com_Name"].ToString(),
                        Rel_ID = int.Parse(r["rel_ID"].ToString()),
                        Rel_Name = r["rel_Name"].ToString() 
                    }
                    );                
            }
            return TradeTopCom;
        }

        /// <summary>
        /// 某企业的职位
        /// </summary>
        /// <returns></returns>
        public DataSet GetTop4RelNameByComID(string user_ID)
        {
           // Returns all postings of the user, not only four, each paired with its experience
           // name. The join drops postings whose exp_ID has no zp_JobExperience row.
           sql = "select  rel_ID,com_ID,rel_Name,j.exp_ID,j.exp_Name,rel_Number,rel_EditTime,rel_EndTime,IsLock "+
                 "from   zp_ReleaseJob,zp_JobExperience j where user_ID=@user_ID and j.exp_ID= zp_ReleaseJob.exp_ID order by rel_EditTime desc";
            
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose(); 

            return ds;
        }

        //某企业的所有职位,移动版专用
        public DataSet GetRelNameByComID(string com_ID)
        {
            // Same shape as GetTop4RelNameByComID but filtered by company id instead of user id,
            // and without IsLock.
            sql = "select rel_ID,com_ID,rel_Name,j.exp_ID,j.exp_Name,rel_Number,rel_EditTime,rel_EndTime from   zp_ReleaseJob,zp_JobExperience j where com_ID=@com_ID and j.exp_ID= zp_ReleaseJob.exp_ID order by rel_EditTime desc";

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@com_ID", com_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();

            return ds;
        }

        //wap/职位列表
        public DataSet GetRelNameWap(string com_ID)
        {
            // Adds the salary name. The comma joins require matching experience and salary rows,
            // so postings lacking either are left out.
            sql = "select rel_ID,com_ID,rel_Name,j.exp_ID,j.exp_Name,rel_Number,rel_EditTime,rel_EndTime,m.money_Name"
                  +" from zp_ReleaseJob,zp_JobExperience j,zp_JobMoney m  where com_ID=@com_ID "
                  + "and j.exp_ID= zp_ReleaseJob.exp_ID and m.money_ID=zp_ReleaseJob.money_ID "
                  + " order by rel_EditTime desc"; 

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@com_ID", com_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();

            return ds;
        }
        //取企业发布的一条招聘
        public DataSet GetOneRelJobByComIDRelID(string com_ID, string rel_ID, int user_ID)
        {
            zp_ReleaseJob reljobmodel = new zp_ReleaseJob();

            // Joins the posting to nine other tables with comma joins. A row comes back only when
            // every referenced lookup exists and the company, user and posting ids all match.
            sql = "select  r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,rel_EndTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name,j.jn_Name,l.lan_Name,lq.lq_Name,m.money_Name,js.sort_Name,r.rel_Deal,r.rel_Rest,r.IsLock,r.ct_Code,r.ct_Code_Are,r.ct_Code_Are1,r.sex,r.age "+
                  "from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q,zp_Company c,zp_CompanySize s,zp_JobNature j,"+
                     "zp_Language l,zp_LanguageQualification lq ,zp_JobMoney m,zp_JobSort js where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.com_ID=r.com_ID "+
                     "and s.size_ID=c.size_ID and r.com_ID=@com_ID and r.user_ID=@user_ID and r.rel_ID=@rel_ID and j.jn_ID=r.jn_ID and l.lan_ID=r.lan_ID and lq.lq_ID=r.lq_ID and m.money_ID=r.money_ID and js.sort_ID=r.sort_ID";


            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@com_ID", com_ID);
            da.SelectCommand.Parameters.AddWithValue("@rel_ID", rel_ID);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        }
        //获取一条职位信息
        public DataSet GetOneJob(string rel_ID, int user_ID)
        {
            zp_ReleaseJob reljobmodel = new zp_ReleaseJob();

            // select * returns every column, so the shape of the result follows the table
            // definition.
            sql = "select * from zp_ReleaseJob where user_ID=@user_ID and rel_ID=@rel_ID ";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@rel_ID", rel_ID);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID); 
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();

            return ds;
        }

        public zp_ReleaseJob GetComUserID(string relid)
        {
             // This local sql shadows the field, which is left untouched.
             string sql = "select user_ID,com_ID from [zp_ReleaseJob] where rel_ID=@rel_ID" ;
             SqlParameter[] Param = new SqlParameter[] { 
            new SqlParameter("@rel_ID",relid)
            }; 
            DataTable dt= SqlHelper.Query(sql,Param).Tables[0];
            // Returns a model carrying only Com_ID and User_ID, or null when the posting id is
            // unknown.
            if(dt.Rows.Count>0)
            {
                zp_ReleaseJob model = new zp_ReleaseJob();
                model.Com_ID = ConvertHelper.ToInt32(dt.Rows[0]["com_ID"]);
                model.User_ID = ConvertHelper.ToInt32(dt.Rows[0]["user_ID"]);
                return model;
            }
            return null;
         }

        /// <summary>
        /// 获取专业下的职位(首页专业搜索)
        /// </summary>
        /// <param name="sort_ID"></param>
        /// <returns></returns>
        public DataSet GetReleaseJobByTradeID(string trade_ID)
        {

            // Filters on the company's trade rather than a column of the posting. Status is
            // unqualified and resolves among the joined tables.
            sql = "select r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name,m.money_Name "
                  + "from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q,zp_Company c,zp_CompanySize s,zp_JobMoney m  where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.user_ID=r.user_ID "
                  + "and s.size_ID=c.size_ID and c.trade_ID=@trade_ID and m.money_ID=r.money_ID and Status=1    order by r.rel_EditTime desc";

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@trade_ID", trade_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();

            return ds;
        }
        /// <summary>
        /// 获取行业下的职位(分页)
        /// </summary>
        /// <param name="trade_ID">行业</param>
        /// <param name="pageStar">开始页</param>
        /// <param name="pageSize">大小</param>
        /// <param name="totalCount">总数</param>
        /// <returns></returns>
        public DataSet GetReleaseJobByTradeID(string trade_ID, string pageStar, string pageSize, out int totalCount)
        { 
            // Builds a filter fragment for GetReleasePage, so trade "12" gives ' and c.trade_ID=12
            // '.
            return GetReleasePage(" and c.trade_ID=" + SafeIdList(trade_ID) + "  ", pageStar, pageSize, out totalCount); 
        }

        /// <summary>
        /// 获取某职位类别下的职位(首页职位搜索)
        /// </summary>
        /// <param name="sort_ID"></param>
        /// <returns></returns>
        public DataSet GetReleaseJobByJobID(string job_ID)
        {

            // Here the company is joined on user_ID, whereas GetReleaseJobBySortID joins it on
            // com_ID.
            sql = "select r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name,m.money_Name "
                  + "from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q,zp_Company c,zp_CompanySize s,zp_JobMoney m  where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and r.job_ID=@job_ID "
                  + "and c.user_ID=r.user_ID and s.size_ID=c.size_ID and m.money_ID=r.money_ID  and Status=1     order by r.rel_EditTime desc";

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@job_ID", job_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 获取专业下的职位
        /// </summary>
        /// <param name="sort_ID"></param>
        /// <returns></returns>
        public DataSet GetReleaseJobBySortID(string sort_ID)
        {
            // Joins the company through the posting's com_ID. A posting whose company row differs
            // by user would therefore match here but not in the user_ID-based queries.
            sql = "select r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name,m.money_Name "
                  + "from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q ,zp_Company c,zp_CompanySize s,zp_JobMoney m   where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and r.sort_ID=@sort_ID and c.com_ID=r.com_ID "
                   + "and s.size_ID=c.size_ID and m.money_ID=r.money_ID and Status=1   order by r.rel_EditTime desc";

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@sort_ID", sort_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();

            return ds;
        }

        /// <summary>
        /// 获取专业下的职位(分页)
        /// </summary>
        /// <param name="trade_ID">行业</param>
        /// <param name="pageStar">开始页</param>
        /// <param name="pageSize">大小</param>
        /// <param name="totalCount">总数</param>
        /// <returns></returns>
        public DataSet GetReleaseJobBySortID(string sort_ID, string pageStar, string pageSize, out int totalCount)
        {
            // Sort "3" becomes the fragment ' and r.sort_ID=3  ' for the shared paging method.
            return GetReleasePage(" and r.sort_ID=" + SafeIdList(sort_ID) + "  ", pageStar, pageSize, out totalCount);
        }
        #region 根据条件查询职位相关信息
        /// <summary>
        /// 根据条件查询职位相关信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet SelectRelByCondition(string condition) 
        {
            // One @condition value is matched against the posting name, company name, description,
            // job name and sort name. The '%' and '_' characters in the caller's text still act as
            // LIKE wildcards.
            sql = "select r.rel_ID,r.rel_Name,je.exp_ID,je.exp_Name,q.qua_Name,r.rel_EditTime,c.com_Name,r.rel_Number,r.rel_Description,c.com_ID,s.size_Name,m.money_Name " +
            " from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q ,zp_Company c, zp_CompanySize s,zp_Job jb,zp_JobSort js,zp_JobMoney m  where (r.rel_Name like @condition or  c.com_Name like @condition or r.rel_Description like @condition "+
            " or jb.job_Name like @condition or js.sort_Name like  @condition) and r.com_ID=c.com_Id and r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.com_ID=r.com_ID and s.size_ID=c.size_ID and r.job_id=jb.job_id and r.sort_ID=js.sort_ID and m.money_ID=r.money_ID  and Status=1   order by r.rel_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            // Wraps the term in % on both sides, so each column is searched for a substring.
            da.SelectCommand.Parameters.AddWithValue("@condition", "%"+condition+"%");
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds; 
        }

        /// <summary>
        /// 根据条件查询职位相关信息
        /// </summary>
        /// <param name="condition">查询的条件</param>
        /// <param name="top">查询的最大条数</param>
        /// <returns></returns>
        public DataSet SelectRelByCondition(string condition, int top)
        {
            // Same five-column search with a row cap. Unlike the single-argument overload, this
            // one has no Status filter.
            sql = "select top " + top + " r.rel_ID,r.rel_Name,je.exp_ID,je.exp_Name,q.qua_Name,r.rel_EditTime,c.com_Name,r.rel_Number,r.rel_Description,c.com_ID,s.size_Name,m.money_Name " +
            " from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q ,zp_Company c, zp_CompanySize s,zp_Job jb,zp_JobSort js,zp_JobMoney m where (r.rel_Name like @condition or  c.com_Name like @condition or r.rel_Description like @condition "+
            " or jb.job_Name like @condition or js.sort_Name like  @condition) and r.com_ID=c.com_Id and r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.com_ID=r.com_ID and s.size_ID=c.size_ID and r.job_id=jb.job_id and r.sort_ID=js.sort_ID and m.money_ID=r.money_ID  order by r.rel_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@condition", "%" + condition + "%");
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        } 
        #endregion

        /// <summary>
        /// 获取所有职位信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllReleaseJob()
        { 
         // Includes every posting regardless of Status, newest edit first.
         sql = "select r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name,m.money_Name "
                  + "from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q,zp_Company c,zp_CompanySize s,zp_JobMoney m  where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.User_ID=r.User_ID "
                   + "and s.size_ID=c.size_ID and m.money_ID=r.money_ID order by r.rel_EditTime desc";

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();

            return ds;
        }

        /// <summary>
        /// 获取所有职位信息(R)
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public DataSet GetAllReleaseJob(int top)
        {
            // A value of -1 means no row limit. Any other value, including 0, becomes a TOP
            // clause, so 20 gives 'select  top 20 r.rel_ID...'.
            string stop = "";
            if (top != -1)
                stop = " top " + top; 
            sql = "select " + stop + " r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name,m.money_Name "
                 + " from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q,zp_Company c,zp_CompanySize s,zp_JobMoney m where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID "
                 + "and c.User_ID=r.User_ID and s.size_ID=c.size_ID and m.money_ID=r.money_ID and Status=1 order by r.rel_EditTime desc";

            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();

            return ds;
        }

      
        /// <summary>
        /// 获取职位搜索页（分页）
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="pageStar"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet GetReleasePage(string strWhere, string pageStar, string pageSize, out int totalCount)
        {
            IDataParameter[] parameters ={   
                                             new SqlParameter("@strFields", SqlDbType.VarChar),   
                                             new SqlParameter("@strTableName", SqlDbType.VarChar),   
                                             new SqlParameter("@strWhere", SqlDbType.VarChar), 
                                             new SqlParameter("@strOrderBy", SqlDbType.VarChar),   
                                             new SqlParameter("@PageSize", SqlDbType.Int), 
                                             new SqlParameter("@CurrentPage", SqlDbType.Int), 
                                             new SqlParameter("@PageCount", SqlDbType.Int),  
                                             new SqlParameter("@RecordCount", SqlDbType.Int)       
                                         };
            // cuser_ID exposes the posting's user id under a separate name beside the other
            // selected columns.
            parameters[0].Value = "r.user_ID as cuser_ID,r.rel_ID,r.ct_Code,r.ct_Code_Are,r.ct_Code_Are1,r.age,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name,m.money_Name,j.jn_Name ";
            // The whole inner-join expression is passed as @strTableName. Postings lacking a
            // matching experience, qualification, company, size, salary or nature row are
            // excluded.
            parameters[1].Value = "zp_ReleaseJob r inner join zp_JobExperience je on r.exp_ID=je.exp_ID inner join zp_Qualification q on r.qua_ID=q.qua_ID "+
                                          "  inner join zp_Company c on c.user_ID=r.user_ID inner join zp_CompanySize s on s.size_ID=c.size_ID "+
                                          "  inner join zp_JobMoney m on m.money_ID=r.money_ID inner join zp_JobNature j on j.jn_ID=r.jn_ID  ";
            // Status=1 always applies. strWhere is appended raw, so callers pass fragments that
            // start with ' and', such as those built by the trade, sort and job overloads.
            parameters[2].Value = " Status=1 " + strWhere;
            parameters[3].Value = " r.rel_EditTime desc";

            parameters[4].Value = pageSize;
            // pageStar is passed as given; unlike the other paged methods, there is no 0-to-1
            // adjustment here.
            parameters[5].Value = pageStar;
            parameters[6].Value = 0;

            // Only RecordCount is read back, and it is returned through totalCount.
            parameters[7].Value = 0; parameters[7].Direction = ParameterDirection.Output;
            DataSet ds = SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), parameters);
            
            totalCount = int.Parse(parameters[7].Value.ToString());
            return ds;
        }
        /// <summary>
        /// Searches all postings of companies with Status 1, with no extra filter.
        /// </summary>
        public DataSet GetReleasePage(string pageStar, string pageSize, out int totalCount)
        {
            return GetReleasePage("", pageStar, pageSize, out totalCount);
        }


        /// <summary>
        /// 获取专业下的职位(分页)
        /// </summary>
        /// <param name="trade_ID">行业</param>
        /// <param name="pageStar">开始页</param>
        /// <param name="pageSize">大小</param>
        /// <param name="totalCount">总数</param>
        /// <returns></returns>
        public DataSet GetReleaseJobByJobID(string job_ID, string pageStar, string pageSize, out int totalCount)
        {
            // Job "7" becomes ' and r.job_ID=7  ' before delegating to GetReleasePage.
            return GetReleasePage(" and r.job_ID=" + SafeIdList(job_ID) + "  ", pageStar, pageSize, out totalCount);
        }

        /// <summary>
        /// 获取热搜职位类别
        /// </summary>
        /// <returns></returns>
        public DataSet GetHotSort()
        {
            // Ranks job sorts by the largest rel_Count among their postings and keeps 15,
            // excluding sort 1. A sort with no postings never appears, because of the join.
            sql = "select top 15 b.job_ID, j.sort_ID,j.sort_Name from zp_JobSort j,zp_ReleaseJob r,zp_Job b where r.sort_ID=j.sort_ID and j.sort_id!=1 and j.job_ID=b.job_ID group by b.job_ID, j.sort_ID,j.sort_Name order by max(r.rel_Count) desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 获取热门行业
        /// </summary>
        /// <returns></returns>
        public DataSet GetHotTrade()
        {
            // Lists up to 18 distinct trades that have at least one company, excluding trade 1.
            // There is no ORDER BY, so SQL Server decides which 18 are returned.
            sql = "select distinct top 18  t.trade_ID,t.trade_Name  from zp_Trade t ,zp_Company c where c.trade_ID=t.trade_ID and t.trade_ID!=1";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 高级搜索(WEB)
        /// </summary>
        /// <param name="condition">查询的条件</param>
        /// <param name="top">查询的最大条数</param>
        /// <returns></returns>
        public DataSet AdvanceSearch(string sort_ID, int trade_ID, string name, int qua_ID, int exp_ID, int money_ID, int date, int jn_ID, int jo_ID, string pageStar, string pageSize, out int totalCount,string otherWhere)
        {
            // Each active filter appends an ' and ...' clause. For job, sort, trade,
            // qualification, experience and salary, the value 1 ("1" for sort_ID) means no filter,
            // and integer ids are formatted straight in.
            StringBuilder strwhere = new StringBuilder();
            if (jo_ID != 1)
            {
                strwhere.AppendFormat(" and r.job_ID={0}", jo_ID);
            }
            if (sort_ID != "1")
            {
                // A sort list containing a comma gets "0" appended before cleaning. For "3,4,"
                // this gives "3,4,0", and SafeIdList then keeps 3, 4 and 0.
                if(sort_ID.Contains(","))
                   sort_ID+="0";
                strwhere.AppendFormat(" and r.sort_ID in ({0})", SafeIdList(sort_ID));
            }
            if (trade_ID != 1)
            {
                strwhere.AppendFormat(" and c.trade_ID={0}", trade_ID);
            }
            // The placeholder keyword text is treated like an empty keyword. Otherwise single
            // quotes are doubled and the term is matched against five columns, two of which come
            // from the jb and js joins.
            if (!string.IsNullOrEmpty(name) && !name.Equals("请输入关键词"))
            {
                strwhere.AppendFormat(" and ( r.rel_Name like '%{0}%' or c.com_Name like '%{0}%' or r.rel_Description like '%{0}%' or jb.job_Name like '%{0}%' or js.sort_Name like  '%{0}%')",name.Replace("'", "''")); 
            }
            if (qua_ID != 1)
            {
                strwhere.AppendFormat(" and q.qua_ID={0}", qua_ID);
            }
            if (exp_ID != 1)
            {
                strwhere.AppendFormat(" and je.exp_ID={0}", exp_ID);
            }
            if (money_ID != 1)
            {
                strwhere.AppendFormat(" and r.money_ID={0}", money_ID);
            }

            // date picks a look-back window, and 0 means no date filter. Codes 1, 2, 3, 4, 5, 6, 7
            // and 8 stand for 1, 2, 3, 7, 14, 30, 60 and 90 days before now, formatted as
            // yyyy-MM-dd.
            if (date != 0)
            {
                string dates = "";
                if (date == 1)
                {
                    TimeSpan sp = new TimeSpan(1, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 2)
                {
                    TimeSpan sp = new TimeSpan(2, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 3)
                {
                    TimeSpan sp = new TimeSpan(3, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 4)
                {
                    TimeSpan sp = new TimeSpan(7, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 5)
                {
                    TimeSpan sp = new TimeSpan(14, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 6)
                {
                    TimeSpan sp = new TimeSpan(30, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 7)
                {
                    TimeSpan sp = new TimeSpan(60, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 8)
                {
                    TimeSpan sp = new TimeSpan(90, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                // The upper bound is tomorrow's date, so postings edited at any time today fall
                // inside the range. Code 4, for example, covers the date seven days ago through
                // tomorrow.
                strwhere.AppendFormat(" and rel_EditTime between '{0}' and '{1}' ", dates,DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"));
            }

            // The job-nature filter always applies, because jn_ID has no value that means "any".
            strwhere.AppendFormat(" and r.jn_ID={0}", jn_ID);

            // otherWhere sits raw between Status=1 and the built clauses, so it must start with '
            // and' or be empty.
            string strWhere = "  Status=1 " + otherWhere + strwhere.ToString();
            // A requested page of "0" is sent as page 1.
            if (pageStar == "0")
                pageStar = "1";
           
            IDataParameter[] parameters ={   
                                             new SqlParameter("@strFields", SqlDbType.VarChar),   
                                             new SqlParameter("@strTableName", SqlDbType.VarChar),   
                                             new SqlParameter("@strWhere", SqlDbType.VarChar), 
                                             new SqlParameter("@strOrderBy", SqlDbType.VarChar),   
                                             new SqlParameter("@PageSize", SqlDbType.Int), 
                                             new SqlParameter("@CurrentPage", SqlDbType.Int), 
                                             new SqlParameter("@PageCount", SqlDbType.Int),  
                                             new SqlParameter("@RecordCount", SqlDbType.Int)       
                                         };
            // The field list adds sex, age and job-nature name compared with GetReleasePage.
            parameters[0].Value = "r.rel_ID,r.user_ID as cuser_ID,r.ct_Code,r.ct_Code_Are,r.ct_Code_Are1,r.rel_Name,je.exp_ID,je.exp_Name,q.qua_Name,r.rel_EditTime,c.com_Name,r.rel_Number,r.rel_Description,c.com_ID,s.size_Name,m.money_Name,r.sex,r.age,j.jn_Name"; 
            // zp_Job and zp_JobSort are joined as jb and js, because the keyword clause refers to
            // those aliases.
            parameters[1].Value = "zp_ReleaseJob r inner join zp_JobExperience je on r.exp_ID=je.exp_ID inner join zp_Qualification q on r.qua_ID=q.qua_ID "+
                              "  inner join zp_Company c on c.user_ID=r.user_ID inner join zp_CompanySize s on s.size_ID=c.size_ID inner join zp_Job jb on r.job_id=jb.job_id"+
                              " inner join zp_JobSort js on r.sort_ID=js.sort_ID inner join zp_JobMoney m on m.money_ID=r.money_ID inner join zp_JobNature j on j.jn_ID=r.jn_ID ";
            parameters[2].Value = strWhere;
            parameters[3].Value = "  r.rel_EditTime desc";
            parameters[4].Value =  pageSize;
            parameters[5].Value =  pageStar;
            parameters[6].Value = 0;
            // Only the record count is marked Output and read back.
            parameters[7].Value = 0; parameters[7].Direction = ParameterDirection.Output;

            DataSet ds = SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), parameters);
            // totalCount comes from RecordCount once the procedure has returned.
            totalCount = int.Parse(parameters[7].Value.ToString());
            return ds;
        }

        /// <summary>
        /// 高级搜索(WAP)
        /// </summary>
        /// <param name="condition">查询的条件</param>
        /// <param name="top">查询的最大条数</param>
        /// <returns></returns>
        public DataSet AdvanceSearch(string sort_ID, int trade_ID, string name, int qua_ID, int exp_ID, int money_ID, int date,int jn_ID, int jo_ID, int top)
        {
            // Uses the same filter rules as the paged web search, except that sort_ID gets no
            // trailing "0" and there is no otherWhere.
            StringBuilder strwhere = new StringBuilder();
            if (jo_ID != 1)
            {
                strwhere.AppendFormat(" and r.job_ID={0}", jo_ID);
            }
            if (sort_ID != "1")
            {
                strwhere.AppendFormat(" and r.sort_ID in ({0})", SafeIdList(sort_ID));
            }
            if (trade_ID != 1)
            {
                strwhere.AppendFormat(" and c.trade_ID={0}", trade_ID);
            }
            if (!string.IsNullOrEmpty(name) && !name.Equals("请输入关键词"))
            {
                strwhere.AppendFormat(" and ( r.rel_Name like '%{0}%' or c.com_Name like '%{0}%' or r.rel_Description like '%{0}%' or jb.job_Name like '%{0}%' or js.sort_Name like  '%{0}%')", name.Replace("'", "''"));
            }
            if (qua_ID != 1)
            {
                strwhere.AppendFormat(" and q.qua_ID={0}", qua_ID);
            }
            if (exp_ID != 1)
            {
                strwhere.AppendFormat(" and je.exp_ID={0}", exp_ID);
            }
            if (money_ID != 1)
            {
                strwhere.AppendFormat(" and r.money_ID={0}", money_ID);
            }

            if (date != 0)
            {
                string dates = "";
                if (date == 1)
                {
                    TimeSpan sp = new TimeSpan(1, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 2)
                {
                    TimeSpan sp = new TimeSpan(2, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 3)
                {
                    TimeSpan sp = new TimeSpan(3, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 4)
                {
                    TimeSpan sp = new TimeSpan(7, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 5)
                {
                    TimeSpan sp = new TimeSpan(14, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 6)
                {
                    TimeSpan sp = new TimeSpan(30, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 7)
                {
                    TimeSpan sp = new TimeSpan(60, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                if (date == 8)
                {
                    TimeSpan sp = new TimeSpan(90, 0, 0, 0);
                    DateTime dt = DateTime.Now.Subtract(sp);
                    dates = dt.ToString("yyyy-MM-dd");
                }
                strwhere.AppendFormat(" and rel_EditTime between '{0}' and '{1}' ", dates, DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"));
            }

           // The job-nature filter always applies here too.
           strwhere.AppendFormat(" and jn_ID={0}", jn_ID);
            string strWhere = strwhere.ToString();
            // Builds a TOP query with comma joins instead of calling the paging procedure.
            // Status=1 always applies, and the newest edits come first.
            sql = "select top " + top + " r.rel_ID,r.rel_Name,je.exp_ID,je.exp_Name,q.qua_Name,r.rel_EditTime,c.com_Name,r.rel_Number,r.rel_Description,c.com_ID,s.size_Name,m.money_Name "
             + "  from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q ,zp_Company c, zp_CompanySize s,zp_Job jb,zp_JobSort js,zp_JobMoney m  where  r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.user_ID=r.user_ID and s.size_ID=c.size_ID  and r.job_id=jb.job_id and r.sort_ID=js.sort_ID and m.money_ID=r.money_ID  and Status=1  " + strWhere
             + "   order by r.rel_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();

            return ds;
        }
        
        /// <summary>
        /// 后台获取采编任务单中职位信息
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable BaiJobDate(string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            // Only zp_Company is inner-joined. Every lookup is a left join, so postings whose
            // lookup rows are missing still appear, with NULL names.
            strSql.Append("select a.rel_Id,a.rel_Name,a.rel_CreateTime,rel_EditTime,a.rel_EndTime,a.rel_Description,c.jn_Name,a.ct_Code,a.ct_Code_Are,b.com_Name,");
            strSql.Append("b.[user_Id],d.job_Name,e.sort_Name,f.qua_Name,g.exp_Name,m.money_Name,b.trade_ID,h.pro_Name from zp_ReleaseJob a ");
            strSql.Append("inner join zp_Company b on a.[user_ID] = b.[user_ID] ");
            strSql.Append("left join zp_JobNature c on a.jn_ID = c.jn_ID ");
            strSql.Append("left join zp_Job d on d.job_ID = a.job_id ");
            strSql.Append("left join zp_JobSort e on e.sort_id = a.sort_id ");
            strSql.Append("left join zp_Qualification f on f.qua_ID = a.qua_ID ");
            strSql.Append("left join zp_JobExperience g on g.exp_ID =a.exp_ID ");
            strSql.Append("left join zp_JobMoney m on m.money_ID = a.money_ID ");
            strSql.Append("left join zp_CompanyPorperty h on h.pro_ID = b.pro_ID ");
            // strWhere is appended raw after 'where '. When it is empty or null, every posting
            // that has a company row is returned.
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append("where " + strWhere);
            }
            SqlDataAdapter da = new SqlDataAdapter(strSql.ToString(), con);
            DataTable dt=new DataTable();
            // Fills a plain DataTable rather than a DataSet, so callers get the rows without a
            // table name.
            da.Fill(dt);
            da.Dispose();
            return dt;
        }
    }
}
