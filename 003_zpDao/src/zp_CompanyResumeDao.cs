/*
 * Manages a company's talent pool in zp_CompanyResume, where cr_Stow splits rows into two sets.
 * Rows with 0 are matched by posted job (rel_ID) and paired with a job letter (jl_ID); rows with 1
 * are matched by the company user alone. Reads join these rows to the candidate's basic info,
 * resume, qualification and work-time tables. They return either one whole DataSet or one page at
 * a time through proc_DataPagination, which takes field, table, where and order text plus page
 * size and number, and reports page and record counts as outputs. Insert, update, existence
 * checks, counts and deletes cover the rest. Multi-id deletes and the ownership check rely on
 * BuildIdParams to bind each comma-separated id separately.
 */
using System;
using System.Data;

namespace zp_Dao
{
    /// <summary>
    /// 简述：	公司人才库(企业收藏)
    /// </summary>
    public class zp_CompanyResumeDao
    {
        #region 删除公司收藏
        /// <summary>
        /// 删除公司人才库(简历)收藏--企业版
        /// </summary>
        public bool Delete_CompanyResume(string cr_ID, Int32 cr_Stow)
        {
            Int32 iResult = 0;
            // The base text ends in "and ", so one of the id branches below must append a cr_ID
            // condition; every deleted row must also have the given cr_Stow.
            sql = "delete from zp_CompanyResume where cr_Stow=@cr_Stow and ";
            System.Data.SqlClient.SqlParameter cusid = new System.Data.SqlClient.SqlParameter();
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> prams = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            prams.Add(new System.Data.SqlClient.SqlParameter("@cr_Stow", cr_Stow));
            string[] temp = cr_ID.Split(',');
            // Split never returns an empty array, so either this branch or the next always runs
            // and cusid is always replaced. A single id such as "5" binds the whole string to
            // @cr_ID.
            if (temp.Length == 1)
            {
                sql += " cr_ID=@cr_ID";
                cusid = new System.Data.SqlClient.SqlParameter("@cr_ID", cr_ID);
            }
            else if (temp.Length > 1)
            {
                // For "5,8" the text ends "cr_ID in (@cr_ID0,@cr_ID1)", and the values "5" and "8"
                // are appended to prams.
                sql = sql + " cr_ID in (" + BuildIdParams(temp, "@cr_ID", prams) + ")";
                cusid = new System.Data.SqlClient.SqlParameter("@cr_ID", cr_ID);
            }
            prams.Add(cusid);
            // True only when ExecuteSql reports at least one affected row.
            iResult = Job.DBUtility.SqlHelper.ExecuteSql(sql, prams.ToArray());
            return (iResult > 0);
        }
        #endregion 删除公司收藏

        #region 删除公司人才库--企业版 多选删除
        /// <summary>
        /// 删除公司人才库--企业版 
        /// 支持批量删除
        /// </summary>
        public bool Delete_CompanyResume(string sd, String userid, Int32 cr_Stow)
        {
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> prams = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            prams.Add(new System.Data.SqlClient.SqlParameter("@user_ID", userid));
            prams.Add(new System.Data.SqlClient.SqlParameter("@cr_Stow", cr_Stow));
            // user_ID and cr_Stow are bound first, then one parameter per listed id, so a row is
            // removed only if it matches the user, the stow value and one of the ids.
            string where = "cr_ID in (" + BuildIdParams(sd.Split(','), "@cr_ID", prams) + ")";
            // This local sql shadows the class field, so this overload leaves the shared field
            // untouched.
            string sql = "delete from zp_CompanyResume where user_ID=@user_ID and (" + where + ") and cr_Stow=@cr_Stow ";
            // The affected-row count is discarded, so the method returns true whenever ExecuteSql
            // completes, whether or not rows matched.
            Job.DBUtility.SqlHelper.ExecuteSql(sql, prams.ToArray());
            return true;
        }

        #endregion

        #region 查询收藏(根据CRID判断此CRID是否为此公司)

        /// <summary>
        /// 是否有查看权限
        /// </summary>
        /// <param name="user_ID"></param>
        /// <param name="cr_ID"></param>
        /// <returns></returns>
        public bool ValidateCRID(string user_ID, string cr_ID, zp_Model.zp_CompanyResume comres)
        {
            bool IsFlag = false;
            string com_ID = "";
            // Only the first company row found for user_ID is used. With no row, com_ID keeps its
            // initial empty value.
            sql = "select com_ID from zp_Company where user_ID=@user_ID";
            System.Data.SqlClient.SqlParameter[] prams ={
								  new System.Data.SqlClient.SqlParameter("@user_ID", user_ID)
								};
            System.Data.SqlClient.SqlDataReader possts = Job.DBUtility.SqlHelper.ExecuteReader(sql, CommandType.Text, prams);
            if (possts.Read())
            {
                com_ID = possts["com_ID"].ToString();
            }

            //当要收藏的人才已被别的公司收藏了则不能重复收藏
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> idParams = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            // Fetches the owning com_ID of every listed cr_ID that has the requested stow value.
            // The ids come from the comma list, while @cr_Stow is taken from comres.Cr_Stow.
            sql = "select com_ID from zp_CompanyResume where cr_ID in (" + BuildIdParams(cr_ID.Split(','), "@cr_ID", idParams) + ") and cr_Stow=@cr_Stow";

            System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(sql, GetConnectionStringDao.GetConn());

            sda.SelectCommand.Parameters.AddRange(idParams.ToArray());
            sda.SelectCommand.Parameters.AddWithValue("@cr_ID", comres.Cr_ID);
			sda.SelectCommand.Parameters.AddWithValue("@cr_Stow", comres.Cr_Stow);

            System.Data.DataSet ds = new System.Data.DataSet();
            sda.Fill(ds, "myTable");
            // The result is true only if rows came back and every one carries the caller's com_ID.
            // With owner 12 and rows 12,12 it ends true; with rows 12,9 it breaks at the second
            // row with false; with no rows it stays false.
            for (int i = 0; i < ds.Tables["myTable"].Rows.Count; i++)
            {
                string st = ds.Tables["myTable"].Rows[i]["com_ID"].ToString();
                if (com_ID != st)
                {
                    IsFlag = false;
                    break;
                }
                else
                {
                    IsFlag = true;
                }

            }

            // The company-lookup reader opened at the start is closed here, after the adapter
            // query has run.
            possts.Close();
            possts.Dispose();
            return IsFlag;
        }
        #endregion 查询公司收藏

        #region 获得公司人才库（人才面板集合）
        /// <summary>
        /// 获得公司人才库（人才面板集合）
        /// </summary>
        /// <returns></returns>
        public DataSet GetCompanyResume(string user_ID)
        {
            // The derived table getResumetable keeps cr_Stow=0 rows of companies owned by user_ID
            // and renames cr.jl_ID to tid. The outer left join then adds jl_ID and jl_Title, which
            // are null for rows without a matching letter.
            sql = "select getResumetable.*,b.jl_ID,b.jl_Title from (select res.user_ID,cr.cr_ID,cr.com_ID,cr.rel_ID ,cr.res_ID ,ub.ub_Name,rj.rel_Name,cr.cr_Time,ub.ub_Sex,qua.qua_Name ,w.wt_Name,cr.jl_ID as tid from zp_ReleaseJob rj,zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Company com ,zp_Qualification qua, zp_WorkTime w where rj.rel_ID in (select cr.rel_ID from zp_CompanyResume cr,zp_Company com where cr.com_ID=com.com_ID and com.user_Id=@user_ID) and ub.user_ID =res.user_ID and res.res_ID=cr.res_ID and cr.com_ID=com.com_ID and com.user_ID=@user_ID and ub.qua_ID=qua.qua_ID and w.wt_ID=res.WorkTime_ID and cr.rel_ID=rj.rel_ID and cr.cr_Stow=0 ) as getResumetable left join zp_JobLetter b on getResumetable.tid=b.jl_ID order by cr_Time desc";
            System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            // Rows land in a table named zp_CompanyResume rather than the adapter's default name.
            sda.Fill(ds, "zp_CompanyResume");
            sda.Dispose();
            return ds;
        }
        #endregion 获得公司人才库（人才面板集合）

        #region 获得分页公司人才库


        public DataSet GetComResPage(string pageSize, string pageStar, string user_ID, string username, string rel_id, string qua_ID, string workTime_ID, out int totalCount, out int pageCount)
        {
            // The WHERE clause is sent to the paging procedure as SQL text. long.Parse throws
            // FormatException on a non-numeric user_ID and otherwise writes the number back into
            // the text.
            string Where = " a.[user_ID]=" + long.Parse(user_ID) + " and a.cr_Stow=0 "; ;
            if (!string.IsNullOrEmpty(username))
            {
                // Single quotes are doubled so the name stays inside its literal: "ab'c" becomes
                // like '%ab''c%'.
                Where = Where + " and ub.ub_Name like '%" + username.Replace("'", "''") + "%' ";
            }
            // "-1" for rel_id, and "1" for qua_ID and workTime_ID, mean no filter; any other value
            // adds an equality test. For user "15", rel "-1", qua "3" and work "1" the result is "
            // a.[user_ID]=15 and a.cr_Stow=0  and qua.qua_ID = 3 ".
            if (rel_id != "-1")
            {
                Where = Where + " and a.rel_ID = " + long.Parse(rel_id) + " ";
            }
            if (qua_ID != "1")
            {
                Where = Where + " and qua.qua_ID = " + long.Parse(qua_ID) + " ";
            }
            if (workTime_ID != "1")
            {
                Where = Where + " and w.wt_ID = " + long.Parse(workTime_ID) + " ";
            }
            // "0" is treated as the first page; any other value is passed on unchanged.
            if (pageStar == "0") pageStar = "1";
            System.Data.IDataParameter[] param ={
										new System.Data.SqlClient.SqlParameter("@strFields",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@strTableName",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@strWhere",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@strOrderBy",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@PageSize",System.Data.SqlDbType.Int),
										new System.Data.SqlClient.SqlParameter("@CurrentPage",System.Data.SqlDbType.Int),
										new System.Data.SqlClient.SqlParameter("@PageCount",System.Data.SqlDbType.Int),
										new System.Data.SqlClient.SqlParameter("@RecordCount",System.Data.SqlDbType.Int)
									};
            param[0].Value = "a.cr_ID,a.cr_Time,ub.[user_ID],ub.ub_Name,rj.rel_Name,ub.ub_Sex,qua.qua_Name,w.wt_Name,qua.qua_ID,w.wt_ID,res.res_Name,jl.jl_Title,jl.jl_ID,a.res_ID";
            // Candidate details are joined through a.Puser_ID, while the WHERE filters on
            // a.[user_ID]. The final left join keeps rows whose jl_ID has no letter.
            param[1].Value = "zp_CompanyResume as a " +
			                 "inner join zp_UserBasicInfo as ub on a.Puser_ID=ub.[user_ID] " +
							 "inner join  zp_ReleaseJob as rj on a.rel_ID=rj.rel_ID " + 
							 "inner join zp_Qualification as qua on  ub.qua_ID=qua.qua_ID  " +
		 					 "inner join zp_Resume as res on res.res_ID=a.res_ID"+
		 					 " inner join zp_WorkTime as w on w.wt_ID=res.WorkTime_ID  " +
								"left join zp_JobLetter jl on a.[jl_ID]=jl.[jl_ID]";
            param[2].Value = Where;
            param[3].Value = " cr_Time desc";
            param[4].Value = pageSize;
            param[5].Value = pageStar;
            param[6].Value = 0;
            // Page count and record count come back from the procedure as output parameters.
            param[6].Direction = System.Data.ParameterDirection.Output;
            param[7].Value = 0;
            param[7].Direction = System.Data.ParameterDirection.Output;
            DataSet ds = Job.DBUtility.SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), param);
            // Outputs are read only after RunProcedure returns: @RecordCount fills totalCount and
            // @PageCount fills pageCount. int.Parse throws if either comes back empty.
            totalCount = int.Parse(param[7].Value.ToString());
            pageCount = int.Parse(param[6].Value.ToString());
            return ds;
        }

        #endregion



        #region 获得某份简历的信息
        /// <summary>
        /// 获得某份简历的信息
        /// </summary>
        /// <param name="res_ID"></param>
        /// <returns></returns>
        public DataSet GetThisResume(string res_ID) {
            // Returns one resume's summary by res_ID. Because these are inner joins, a resume
            // missing its user, qualification or work-time row yields no row.
            sql = "select res.res_ID, ub.ub_Name,ub.ub_Sex,ub.ub_Birthday,qua.qua_Name,w.wt_Name from zp_UserBasicInfo ub,zp_Resume res,zp_Qualification qua, zp_WorkTime w where ub.user_ID =res.user_ID  and ub.qua_ID=qua.qua_ID and w.wt_ID=res.WorkTime_ID and res.res_ID=@res_ID";
            System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            sda.SelectCommand.Parameters.AddWithValue("@res_ID", res_ID);
            DataSet ds = new DataSet();
            // With no table name given, the adapter names the result table "Table".
            sda.Fill(ds);
            sda.Dispose();
            return ds;
        }

        #endregion 简历信息




        #region 公司人才库收藏 用于方法GetCompanyResumeStowCount相关
		/// <summary>
		/// 获得公司人才库收藏分页
		/// </summary>
		/// <returns></returns>
		public DataSet GetCompanyResumeStow(string pageSize, string pageStar, string user_ID, string keys, out int totalCount,out int pageCount)
		{
		 
			// Same paging pattern as GetComResPage, but for cr_Stow=1 rows. It offers only a name
			// filter, and quotes are doubled before that text is embedded.
			string Where=" cr.[user_ID]="+long.Parse(user_ID)+" and cr.cr_Stow=1 ";


			if(!string.IsNullOrEmpty(keys)) 
			{
				Where=Where+" and ub.ub_Name like '%"+keys.Replace("'", "''")+"%' "; 
			}
			 
			 
			// A page number of "0" becomes "1" before it is bound.
			if(pageStar=="0") pageStar="1"; 
 
			System.Data.IDataParameter[] param ={
										new System.Data.SqlClient.SqlParameter("@strFields",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@strTableName",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@strWhere",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@strOrderBy",System.Data.SqlDbType.VarChar),
										new System.Data.SqlClient.SqlParameter("@PageSize",System.Data.SqlDbType.Int),
										new System.Data.SqlClient.SqlParameter("@CurrentPage",System.Data.SqlDbType.Int),
										new System.Data.SqlClient.SqlParameter("@PageCount",System.Data.SqlDbType.Int),
										new System.Data.SqlClient.SqlParameter("@RecordCount",System.Data.SqlDbType.Int)
									};
			param[0].Value = "res.user_ID ,cr.cr_ID ,cr.res_ID ,ub.ub_Name,ub.ub_Sex,qua.qua_Name,w.wt_Name,cr.cr_Time";	
			// There is no job-letter join, so these pages carry no jl columns. Candidates are
			// linked by resume owner (ub.user_ID = res.user_ID) rather than through Puser_ID.
			param[1].Value = "zp_UserBasicInfo ub inner join zp_Resume res on ub.user_ID =res.user_ID inner join  zp_CompanyResume cr on res.res_ID=cr.res_ID inner join zp_Qualification qua on  ub.qua_ID=qua.qua_ID  inner join zp_WorkTime w on w.wt_ID=res.WorkTime_ID " ;
			param[2].Value = Where;
			param[3].Value = "  cr_Time desc";
			param[4].Value = pageSize;
			param[5].Value =pageStar;
			param[6].Value = 0;
			param[6].Direction=System.Data.ParameterDirection.Output;
			param[7].Value = 0;
			param[7].Direction=System.Data.ParameterDirection.Output;
			DataSet ds =Job.DBUtility.SqlHelper.RunProcedure("proc_DataPagination",GetConnectionStringDao.GetConn(),param);
			// Read after the procedure call, @RecordCount gives the total and @PageCount gives the
			// number of pages.
			totalCount = int.Parse(param[7].Value.ToString());
            pageCount = int.Parse(param[6].Value.ToString());
			return ds;
		}




        /// <summary>
        /// 获得公司人才库收藏
        /// </summary>
        /// <returns></returns>
        public DataSet GetCompanyResumeStow(string user_ID)
        {
            // Returns the whole cr_Stow=1 list in one DataSet, with the same columns and order as
            // the paged version; user_ID is bound as @user_ID rather than written into the text.
            sql = "select res.user_ID ,cr.cr_ID ,cr.res_ID ,ub.ub_Name,ub.ub_Sex,qua.qua_Name,w.wt_Name,cr.cr_Time from zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Qualification qua, zp_WorkTime w where  ub.user_ID =res.user_ID and res.res_ID=cr.res_ID  and ub.qua_ID=qua.qua_ID and w.wt_ID=res.WorkTime_ID and cr.cr_Stow=1 and cr.user_ID=@user_ID order by cr_Time desc";
            System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            sda.Fill(ds, "zp_CompanyResume");
            sda.Dispose();

            return ds;
        }
         
		/// <summary>
		/// 获得公司人才库收藏总数
		/// </summary>
		/// <param name="user_ID"></param>
		/// <returns></returns>
		public string GetCompanyResumeStowCount(string user_ID,zp_Model.EmResumeStow stow)
		{
			// cStow1 counts cr_Stow=1 rows, and every other enum value counts cr_Stow=0 rows.
			if(stow==zp_Model.EmResumeStow.cStow1)
			sql="select count(*) from zp_CompanyResume  where  cr_Stow=1 and user_ID=@user_ID";
			else 
				sql="select count(*) from zp_CompanyResume  where  cr_Stow=0 and user_ID=@user_ID";
			System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
			sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
			DataSet ds = new DataSet();
			sda.Fill(ds);
			sda.Dispose();
			// count(*) always yields exactly one row, so Rows[0][0] exists and reads "0" when the
			// user has no rows.
			return ds.Tables[0].Rows[0][0].ToString();
		}
		#endregion 公司人才库收藏


        #region 添加公司人才收藏 Insert_CompanyResume
        /// <summary>
        /// 添加公司人才收藏
        /// </summary>
        public bool Insert_CompanyResume(zp_Model.zp_CompanyResume comres)
        {
            // cr_Time is stamped with the current local time as yyyy-MM-dd HH:mm:ss text, whatever
            // comres holds. Every other column, cr_Stow included, comes from comres.
            sql = "insert into zp_CompanyResume (user_ID,com_ID,rel_ID,cr_Time,puser_ID,res_ID,cr_Stow,jl_ID) values(@user_ID,@com_ID,@rel_ID,@cr_Time,@puser_ID,@res_ID,@cr_Stow,@jl_ID)";
            System.Data.SqlClient.SqlParameter[] prams ={
									new System.Data.SqlClient.SqlParameter("@user_ID", comres.User_ID),
                                    new System.Data.SqlClient.SqlParameter("@com_ID",comres.Com_ID),
                                    new System.Data.SqlClient.SqlParameter("@rel_ID",comres.Rel_ID),
                                    new System.Data.SqlClient.SqlParameter("@cr_Time",System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                    new System.Data.SqlClient.SqlParameter("@puser_ID", comres.Puser_ID),
                                    new System.Data.SqlClient.SqlParameter("@res_ID",comres.Res_ID),
                                    new System.Data.SqlClient.SqlParameter("@cr_Stow",comres.Cr_Stow),
                                    new System.Data.SqlClient.SqlParameter("@jl_ID",comres.Jl_ID)
			};
            // True when the insert affected at least one row.
            return (Job.DBUtility.SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams) > 0);
        }
        #endregion

        #region 判断是否已收藏(根据userid和res_ID)

        /// <summary>
        /// 判断是否已收藏(根据userid和res_ID)
        /// </summary>
        public zp_Model.zp_CompanyResume IsExistStow1(zp_Model.zp_CompanyResume comres)
        {
            // A new model is always returned. When no row matches, none of its fields are set
            // here, so a miss looks like an unfilled object.
            zp_Model.zp_CompanyResume zpcompany = new zp_Model.zp_CompanyResume();
            // Matches by company user and resume among cr_Stow=1 rows, and only the first match is
            // read.
            sql = "select cr_ID,cr_Time from zp_CompanyResume where user_ID=@user_ID and res_ID=@res_ID and cr_Stow=1";
            System.Data.SqlClient.SqlParameter[] prams ={
									new System.Data.SqlClient.SqlParameter("@user_ID",comres.User_ID),
									new System.Data.SqlClient.SqlParameter("@res_ID",comres.Res_ID)
			};
            System.Data.SqlClient.SqlDataReader posts = Job.DBUtility.SqlHelper.ExecuteReader(sql, CommandType.Text, prams);
            if (posts.Read())
            {
                // Values go through ToString and then Convert.ToInt32, so a non-numeric or null
                // column throws FormatException.
                zpcompany.Cr_ID = System.Convert.ToInt32(posts["cr_ID"].ToString());
                zpcompany.Cr_Time = posts["cr_Time"].ToString();
            }
            posts.Close();
            posts.Dispose();
            return zpcompany;
        }
        #endregion

        #region 判断是否已收藏(根据rel_ID和res_ID)

        /// <summary>
        /// 判断是否已收藏(根据rel_ID和res_ID)
        /// </summary>
        public zp_Model.zp_CompanyResume IsExistStow0(zp_Model.zp_CompanyResume comres)
        {
            zp_Model.zp_CompanyResume zpcompany = new zp_Model.zp_CompanyResume();
            // Matches by posted job and resume among cr_Stow=0 rows and reads back every column
            // the model holds for that row.
            sql = "select cr_ID,com_ID,rel_ID,cr_Time,res_ID,cr_Stow,jl_ID from zp_CompanyResume where rel_ID=@rel_ID and res_ID=@res_ID and cr_Stow=0";
            System.Data.SqlClient.SqlParameter[] prams ={
									new System.Data.SqlClient.SqlParameter("@rel_ID",comres.Rel_ID),
			                        new System.Data.SqlClient.SqlParameter("@res_ID",comres.Res_ID)
			};
            System.Data.SqlClient.SqlDataReader posts = Job.DBUtility.SqlHelper.ExecuteReader(sql, CommandType.Text, prams);
            if (posts.Read())
            {
                zpcompany.Cr_ID = System.Convert.ToInt32(posts["cr_ID"].ToString());
                zpcompany.Com_ID = System.Convert.ToInt32(posts["com_ID"].ToString());
                zpcompany.Rel_ID = System.Convert.ToInt32(posts["rel_ID"].ToString());
                zpcompany.Cr_Time = posts["cr_Time"].ToString();
                zpcompany.Res_ID = System.Convert.ToInt32(posts["res_ID"].ToString());
                zpcompany.Cr_Stow = System.Convert.ToInt32(posts["cr_Stow"].ToString());
                // A null jl_ID reads as an empty string, which Convert.ToInt32 rejects with
                // FormatException.
                zpcompany.Jl_ID = System.Convert.ToInt32(posts["jl_ID"].ToString());
            }
            posts.Close();
            posts.Dispose();
            return zpcompany;
        }
        #endregion

        #region 更新公司人才库
        /// <summary>
        /// 更新公司人才库
        /// </summary>
        /// <returns></returns>
        public bool Update_CompanyResume(zp_Model.zp_CompanyResume c)
        {
            // Only cr_Time, res_ID and jl_ID change. cr_Time is reset to the current time rather
            // than taken from c, and user, company, job and cr_Stow keep their stored values.
            sql = "update zp_CompanyResume set cr_Time=@cr_Time,res_ID=@res_ID,jl_ID=@jl_ID where cr_ID=@cr_ID";
            System.Data.SqlClient.SqlParameter[] prams ={
									new System.Data.SqlClient.SqlParameter("@cr_Time", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
									new System.Data.SqlClient.SqlParameter("@res_ID",c.Res_ID),
                                    new System.Data.SqlClient.SqlParameter("@jl_ID",c.Jl_ID),
                                    new System.Data.SqlClient.SqlParameter("@cr_ID", c.Cr_ID)
			};
            // False when no row has c.Cr_ID.
            bool result = (Job.DBUtility.SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams) > 0);
            return result;
        }

        /// <summary>
        /// 为逗号分隔的编号生成参数列表
        /// </summary>
        private static string BuildIdParams(string[] ids, string prefix, System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> prams)
        {
            // Appends one parameter per id to prams and returns their names joined by commas. For
            // {"3", " 7"} with prefix "@cr_ID" it adds @cr_ID0="3" and @cr_ID1="7" and returns
            // "@cr_ID0,@cr_ID1". An empty id string still yields one parameter with an empty
            // value.
            string[] names = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                names[i] = prefix + i;
                prams.Add(new System.Data.SqlClient.SqlParameter(names[i], ids[i].Trim()));
            }
            return string.Join(",", names);
        }
        /// <summary>
        /// Each method assigns this field before running its query, so no query text carries over
        /// between calls.
        /// </summary>
        private string sql = "";
		#endregion
    }

}
