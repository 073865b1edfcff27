/*
 * Reads and writes interview notice rows in the zp_Interview table through SqlHelper, with every
 * value except one search keyword bound as a SQL parameter. Rows carry an InType value:
 * company-side listing filters on 1 and personal listing on 0, while deletion and counting take
 * the type from the caller and use it both as InType and to choose whether Company_ID or Person_ID
 * identifies the owner. Update and delete accept comma-separated ID lists and expand them into one
 * parameter per ID. Each method overwrites the shared sql field before running, so no call depends
 * on an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Text;
#region 插入的命名空间
using System.Data;
using System.Data.SqlClient;
using Job.DBUtility;//Please add references
using zp_Model;
using zp_Dao;
using Job.Model;
#endregion
namespace zp_Dao
{
    /// <summary>
    /// 面试分类
    /// </summary>
    public class Dzp_Interview
    {
        #region 变量定义
        /// <summary>
        /// Scratch text for the current query; every method assigns it before executing, so nothing
        /// carries over between calls.
        /// </summary>
        string sql = "";
        string con = GetConnectionStringDao.GetConn();
        #endregion
        #region 无返回值方法
        /// <summary>
        ///修改单条数据
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public bool Update_Interview(Mzp_Interview jobapply)
        {
            // Returns true when at least one row changes; send_Date is reset to today's date as a
            // "yyyy-MM-dd" string.
            List<SqlParameter> sparams = new List<SqlParameter>();
            sparams.Add(new SqlParameter("@send_Date",System.DateTime.Now.ToString("yyyy-MM-dd")));
            sparams.Add(new SqlParameter("@Contents",jobapply.Contents));
            sparams.Add(new SqlParameter("@EndDate",jobapply.EndDate));
            // IDs is a comma-separated list, e.g. "5, 7" becomes @ID0='5' and @ID1='7' and the
            // clause ID in (@ID0,@ID1); each piece is trimmed before binding.
            string[] ids = Convert.ToString(jobapply.IDs).Split(',');
            List<string> names = new List<string>();
            for (int i = 0; i < ids.Length; i++)
            {
                names.Add("@ID" + i);
                sparams.Add(new SqlParameter("@ID" + i, ids[i].Trim()));
            }
            sql = @"update zp_Interview set send_Date=@send_Date,EndDate=@EndDate,Contents=@Contents where ID in (" + string.Join(",", names) + ")";

            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sparams.ToArray()) > 0;
        }
        #endregion

        #region DataSet
        /// <summary>
        /// 判断是否重复通知
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public DataSet IsExistInterview(Mzp_Interview jobapply)
        {
            // Returns every notice for the same person, company and resume, so a caller can see
            // from the row count and send_Date whether one was already sent.
            sql = "select ID,send_Date from zp_Interview where Person_ID=@Person_ID and Company_ID=@Company_ID and res_ID=@res_ID";

            SqlParameter[] sparams ={ 
                    new SqlParameter("@Person_ID",jobapply.Person_ID),
                    new SqlParameter("@Company_ID",jobapply.Company_ID),
                    new SqlParameter("@res_ID",jobapply.res_ID)
            };

            return SqlHelper.Query(sql, sparams);
        }

        /// <summary>
        /// 企业面试通知
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageStar"></param>
        /// <param name="Company_ID"></param>
        /// <param name="totalCount"></param>
        /// <param name="pageCount"></param>
        /// <returns></returns>
        public DataSet GetCompanyList(string pageSize, string pageStar, string Company_ID, string keys, out int totalCount, out int pageCount)
        {
            int companyId;
            // A non-numeric Company_ID leaves companyId at 0, so the filter then matches only rows
            // whose Company_ID is 0.
            int.TryParse(Company_ID, out companyId);
            string strwhere = " a.Company_ID=" + companyId + " and a.InType=1 ";
            if (!string.IsNullOrEmpty(keys))
            {
                // Doubling single quotes keeps the keyword inside the LIKE literal, e.g. O'Neil
                // becomes '%O''Neil%'.
                strwhere += " and b.ub_Name like '%" + keys.Replace("'", "''") + "%' ";
            }
            // Page "0" is treated as the first page; other values are passed through as given.
            if (pageStar == "0") pageStar = "1";
            IDataParameter[] param = {
                                       new SqlParameter("@strFields",SqlDbType.VarChar),
                                      new SqlParameter("@strTableName",SqlDbType.VarChar),
                                      new SqlParameter("@strWhere",SqlDbType.VarChar),
									  new SqlParameter("@strOrderBy",SqlDbType.VarChar),
									  new SqlParameter("@PageSize",SqlDbType.Int),
									  new SqlParameter("@CurrentPage",SqlDbType.Int),
									  new SqlParameter("@PageCount",SqlDbType.Int),
									  new SqlParameter("@RecordCount",SqlDbType.Int)

									  };
            param[0].Value = @"a.ID,a.send_Date,a.EndDate,a.res_ID,b.ub_Name,b.ub_Sex,qua.qua_Name,w.wt_Name";
            // Left joins keep candidates who have no qualification or work-time row, giving nulls
            // in qua_Name and wt_Name instead of dropping them.
            param[1].Value = @"zp_Interview as a inner join zp_UserBasicInfo as b on a.Person_ID=b.user_ID inner join zp_Resume as res on res.res_ID=a.res_ID left join zp_Qualification as qua on  b.qua_ID=qua.qua_ID left join zp_WorkTime as w on w.wt_ID=res.WorkTime_ID ";
            param[2].Value = strwhere;
            param[3].Value = "  EndDate desc";
            param[4].Value = pageSize;
            param[5].Value = pageStar;
            param[6].Value = 0;
            // PageCount and RecordCount are filled by proc_DataPagination and read back after the
            // call.
            param[6].Direction = ParameterDirection.Output;
            param[7].Value = 0;
            param[7].Direction = ParameterDirection.Output;
            DataSet resultDataSet = SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), param);
                // RecordCount becomes totalCount and PageCount becomes pageCount; int.Parse throws
                // if the procedure leaves either empty.
                totalCount = int.Parse(param[7].Value.ToString());
                pageCount = int.Parse(param[6].Value.ToString());
            
            return resultDataSet;
           
        }

        /// <summary>
        /// 查看详细信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetDataSet(string id)
        {
            sql = "select Contents,Company_ID from zp_Interview where id=@id ";

            SqlParameter[] sparams ={
                new SqlParameter("@id",id)
            };

            return SqlHelper.Query(sql, sparams);
        }

        /// <summary>
        /// 个人面试通知
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataSet GetPersonalList(Mzp_Interview Model)
        {
            // Personal notices (InType=0) joined to zp_Company on user_ID, newest EndDate first.
            sql = "select ID,EndDate,Contents,com_Name,com_ID from zp_Interview a,zp_Company b where a.Company_ID=b.user_ID and InType=0 and Person_ID=@Person_ID order by EndDate Desc";

            SqlParameter[] sparams ={
                new SqlParameter("@Person_ID",Model.Person_ID)
            };

            return SqlHelper.Query(sql, sparams);
        }
        #endregion
        #region Bool
        /// <summary>
        /// 删除数据
        /// </summary>
        public bool DeleteInterview(string id, string ty, string uid)
        {
            int result = 0;
            // ty "1" restricts deletion to the company's own rows, any other value to the person's
            // rows, and InType must also equal ty; the trailing "and" is completed by the ID
            // clause appended below.
            sql = @"delete from zp_Interview where InType=@InType and " + (ty == "1" ? " Company_ID=@UID " : " Person_ID=@UID ") + " and";
            List<SqlParameter> spa = new List<SqlParameter>();
            spa.Add(new SqlParameter("@InType", ty));
            spa.Add(new SqlParameter("@UID", uid));
            //判断id是多个还是一个
            string[] ids = id.Split(',');
            // Split always yields at least one element, so a single id, even an empty one, takes
            // this branch and is bound untrimmed as @ID.
            if (ids.Length == 1)
            {
                sql += " ID=@ID";
                spa.Add(new SqlParameter("@ID", id));
            }
            else if (ids.Length > 1)
            {
                List<string> names = new List<string>();
                for (int i = 0; i < ids.Length; i++)
                {
                    names.Add("@ID" + i);
                    spa.Add(new SqlParameter("@ID" + i, ids[i].Trim()));
                }
                // Several ids are expanded as in Update_Interview, e.g. "3,4" gives ID in
                // (@ID0,@ID1).
                sql += "  ID in (" + string.Join(",", names) + ")";
            }
            
            result = SqlHelper.ExecuteSql(sql, spa.ToArray());
            // True when any row was removed; ids not owned by uid are silently skipped.
            return result > 0;
        }
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int Insert_Interview(Mzp_Interview model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into zp_Interview(");
			strSql.Append("Company_ID,send_Date,EndDate,Contents,Person_ID,InType,res_ID,rel_ID)");
			strSql.Append(" values (");
			strSql.Append("@Company_ID,@send_Date,@EndDate,@Contents,@Person_ID,@InType,@res_ID,@rel_ID)");
			// The appended select returns the new row's identity value, which Query places in the
			// first cell of the first table.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@Company_ID", SqlDbType.Int,4),
					new SqlParameter("@send_Date", SqlDbType.DateTime),
					new SqlParameter("@EndDate", SqlDbType.DateTime),

					new SqlParameter("@Contents", SqlDbType.VarChar,2100),
					new SqlParameter("@Person_ID", SqlDbType.Int,4),
					new SqlParameter("@InType", SqlDbType.Int,4),
					new SqlParameter("@res_ID", SqlDbType.Int,4),
                    new SqlParameter("@rel_ID", SqlDbType.Int,4)
                    };
			parameters[0].Value = model.Company_ID;
			// send_Date is stored as today's date with no time part.
			parameters[1].Value = System.DateTime.Now.ToString("yyyy-MM-dd");
			parameters[2].Value = model.EndDate;
			
			parameters[3].Value = model.Contents;
			parameters[4].Value = model.Person_ID;
			parameters[5].Value = model.InType;
			parameters[6].Value = model.res_ID;
            parameters[7].Value = model.Rel_ID;

            DataSet ds = SqlHelper.Query(strSql.ToString(), parameters);
            // The identity comes back as a decimal and is converted to int for the caller.
            return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
		}
        #endregion
        #region Int
        /// <summary>
        /// 获取面试通知数量
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="ty"></param>
        /// <returns></returns>
        public string GetInterviewCount(string UserID, string ty)
        {
            string s = "";
            // ty "0" counts by Person_ID and any other value by Company_ID; ty is also bound as
            // InType.
            if (ty == "0") s = "Person_ID"; else s = "Company_ID";

            string id = "";

            sql = "select count(ID) count from zp_Interview where " + s + "=@user_ID and InType=@InType";

            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", UserID), new SqlParameter("@InType", ty));

            //处理数据区域
            if (dr.Read())
            {
                // The count is returned as text; if no row is read the method returns an empty
                // string.
                id = dr["count"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return id;
        }
        #endregion
    }
}
