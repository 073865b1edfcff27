/*
 * Reads and writes resume data in a SQL Server recruitment database. Most work is on zp_Resume;
 * other methods touch its education, language and job-experience tables, lookup tables (trade, job
 * sort, city), job letters, interview invitations and the zp_resumeId wish record. A new resume's
 * id comes either straight from Add_ResumeName1, or from Select_ResumeID after Add_ResumeName, and
 * the update methods then key on that res_ID. Single-statement work goes through SqlHelper, while
 * list queries fill a DataSet through a SqlDataAdapter built on the con string. Paged searches
 * pass field, table, filter and order text to the stored procedure proc_DataPagination and read
 * the total row count back from an output parameter. Comma-separated id strings are run through
 * ToIdList before they are spliced into SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Job.DBUtility;
using System.Data;
using System.Data.SqlClient;
using zp_Model.Personal;

namespace zp_Dao
{
    public class zp_ResumeDao
    {
        /// <summary>
        /// Scratch buffer for SQL text, shared by the instance's methods. Each method assigns it
        /// before use, so its earlier value never matters, but the last statement run stays on the
        /// instance after the call. ResEditTime, ResEditTimeAll and ResumeIdSave declare a local
        /// sql that hides this field.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Connection string, read once when the instance is built. Only the SqlDataAdapter-based
        /// methods use it. The SqlHelper calls take no connection string, and the paging methods
        /// call GetConnectionStringDao.GetConn() again instead of using this field.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();


        /// <summary>
        /// 根据user_ID增加一条数据
        /// </summary>
        public bool Add_ResumeName(zp_Model.zp_Resume res)
        {
            // Creates a resume row from the name, owner and state on the model. Every other column
            // is left to the table's defaults.
            sql = "insert into zp_Resume(res_Name,user_ID,res_State,res_CreartTime,res_EditTime) values(@res_Name,@user_ID,@res_State,@res_CreartTime,@res_EditTime)";

            // The creation time is stored as a date-only string, while the edit time carries
            // hours, minutes and seconds. Sorting by res_EditTime elsewhere relies on that finer
            // value.
            SqlParameter[] param =  {
                           new SqlParameter("@res_Name",res.Res_Name),
                           new SqlParameter("@user_ID",res.User_ID),
                           new SqlParameter("@res_State",res.Res_State),
                           new SqlParameter("@res_CreartTime",DateTime.Now.ToString("yyyy-MM-dd")),
                           new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                };
            // Success means the insert reported at least one affected row. A count of 0 gives
            // false rather than an exception.
            int i = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param));

            return i > 0;
        }
        /// <summary>
        /// 根据user_ID增加一条数据返回简历ID
        /// </summary>
        public string Add_ResumeName1(zp_Model.zp_Resume res)
        {
            // Runs the same insert as Add_ResumeName, then SELECT @@IDENTITY in the same batch, so
            // the last identity value generated on that session comes back as the single scalar
            // result.
            sql = "insert into zp_Resume(res_Name,user_ID,res_State,res_CreartTime,res_EditTime) values(@res_Name,@user_ID,@res_State,@res_CreartTime,@res_EditTime) select @@IDENTITY AS res_id";

            SqlParameter[] param =  {
                           new SqlParameter("@res_Name",res.Res_Name),
                           new SqlParameter("@user_ID",res.User_ID),
                           new SqlParameter("@res_State",res.Res_State),
                           new SqlParameter("@res_CreartTime",DateTime.Now.ToString("yyyy-MM-dd")),
                           new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                };
            object i =SqlHelper.ExecuteScalar(sql, CommandType.Text, param);

            // When no scalar value comes back, the method returns the string "0" instead of null,
            // so callers can test the result against "0".
            if (i == null)
            {
                return "0";
            }
            else
                return i.ToString();

        }

        /// <summary>
        /// 根据ID查询简历名称、个人信息
        /// </summary>
        public DataSet GetResumeByUser(string user_ID)
        {
            // Lists all of one user's resumes, newest id first. Callers read the table named
            // "zp_Resume" from the returned DataSet.
            sql = "select res_ID,user_ID, res_Name,res_Count,res_EditTime from zp_Resume where user_ID=@user_ID order by res_ID desc";
            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            adapter.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_Resume");
            adapter.Dispose();

            return dataSet;

        }
        /// <summary>
        /// 根据user_ID查询最新简历的ID
        /// </summary>
        public string Select_ResumeID(zp_Model.zp_Resume res)
        {
            string ss = "";
            // Ordering by res_ID descending and taking the top row gives the user's highest resume
            // id. That is the row most recently inserted when ids only grow.
            sql = "select top 1 res_ID from zp_Resume where user_ID=@user_ID order by res_ID desc";
            
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", res.User_ID));
            // With no resume for the user, the method returns an empty string rather than null.
            if (dr.Read())
            {
                ss = dr["res_ID"].ToString();
            }
            // The reader is closed and disposed on the success path so its connection is released
            // before returning.
            dr.Close();
            dr.Dispose();
            return ss;
        }
        /// <summary>
        /// 修改简历1，根据res_ID修改 目标职位和工作经历、目前奋斗等级
        /// </summary>
        public int update_ResumeWish(zp_Model.zp_Resume res)
        {
            // Overwrites all target-job and work-history columns plus Res_GoalScore on one resume,
            // and stamps the edit time. Every listed column is written from the model, so a field
            // the caller left unset is saved as whatever the model holds.
            sql = "update zp_Resume set Trade_ID=@Trade_ID ,Sort_ID=@Sort_ID,Jl_ID =@Jl_ID,WorkTime_ID=@WorkTime_ID ,Jw_ForeignWork=@Jw_ForeignWork ,Jw_CurrentMoney=@Jw_CurrentMoney ,Jn_ID=@Jn_ID ,Jw_Trade=@Jw_Trade ,Jw_JobSort=@Jw_JobSort,Jw_CityName=@Jw_CityName ,Jw_WillMoney=@Jw_WillMoney ,Jw_DaoGang=@Jw_DaoGang ,Jw_Remark=@Jw_Remark ,Res_GoalScore=@Res_GoalScore ,res_EditTime=@res_EditTime where res_ID=@res_ID";

            SqlParameter[] param = {
                               new SqlParameter("@Trade_ID",res.Trade_ID),
                               new SqlParameter("@Sort_ID",res.Sort_ID),
                               new SqlParameter("@Jl_ID",res.Jl_ID),
                               new SqlParameter("@WorkTime_ID",res.WorkTime_ID),
                               new SqlParameter("@Jw_ForeignWork",res.Jw_ForeignWork),
                               new SqlParameter("@Jw_CurrentMoney",res.Jw_CurrentMoney),
                               new SqlParameter("@Jn_ID",res.Jn_ID),
                               new SqlParameter("@Jw_Trade",res.Jw_Trade),
                               new SqlParameter("@Jw_JobSort",res.Jw_JobSort),
                               new SqlParameter("@Jw_CityName",res.Jw_CityName),
                               new SqlParameter("@Jw_WillMoney",res.Jw_WillMoney),
                               new SqlParameter("@Jw_DaoGang",res.Jw_DaoGang),
                               new SqlParameter("@Jw_Remark",res.Jw_Remark),
                               new SqlParameter("@Res_GoalScore",res.Res_GoalScore),
                               new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                               new SqlParameter("@res_ID",res.Res_ID)
            };
            // Returns the number of rows updated, which is 0 when res_ID matches no resume.
            int i = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql,CommandType.Text,param));
            return i;
        }
        /// <summary>
        /// Same update as update_ResumeWish, but without Res_GoalScore, so that column keeps its
        /// stored value.
        /// </summary>
        public int update_ResumeWish2(zp_Model.zp_Resume res)
        {
            sql = "update zp_Resume set Trade_ID=@Trade_ID ,Sort_ID=@Sort_ID,Jl_ID =@Jl_ID,WorkTime_ID=@WorkTime_ID ,Jw_ForeignWork=@Jw_ForeignWork ,Jw_CurrentMoney=@Jw_CurrentMoney ,Jn_ID=@Jn_ID ,Jw_Trade=@Jw_Trade ,Jw_JobSort=@Jw_JobSort,Jw_CityName=@Jw_CityName ,Jw_WillMoney=@Jw_WillMoney ,Jw_DaoGang=@Jw_DaoGang ,Jw_Remark=@Jw_Remark,res_EditTime=@res_EditTime where res_ID=@res_ID";

            SqlParameter[] param = {
                               new SqlParameter("@Trade_ID",res.Trade_ID),
                               new SqlParameter("@Sort_ID",res.Sort_ID),
                               new SqlParameter("@Jl_ID",res.Jl_ID),
                               new SqlParameter("@WorkTime_ID",res.WorkTime_ID),
                               new SqlParameter("@Jw_ForeignWork",res.Jw_ForeignWork),
                               new SqlParameter("@Jw_CurrentMoney",res.Jw_CurrentMoney),
                               new SqlParameter("@Jn_ID",res.Jn_ID),
                               new SqlParameter("@Jw_Trade",res.Jw_Trade),
                               new SqlParameter("@Jw_JobSort",res.Jw_JobSort),
                               new SqlParameter("@Jw_CityName",res.Jw_CityName),
                               new SqlParameter("@Jw_WillMoney",res.Jw_WillMoney),
                               new SqlParameter("@Jw_DaoGang",res.Jw_DaoGang),
                               new SqlParameter("@Jw_Remark",res.Jw_Remark),
                               new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                               new SqlParameter("@res_ID",res.Res_ID)
            };
            int i = Convert.ToInt32(SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param));
            return i;
        }
        /// <summary>
        /// 修改目标职位地域
        /// </summary>
        public int update_GoalScore(zp_Model.zp_Resume resume)
        {
            // Sets only the goal score and goal name columns and refreshes res_EditTime. It
            // returns the affected row count.
            sql = "update zp_Resume set Res_GoalScore=@Res_GoalScore ,Res_GoalName=@Res_GoalName,res_EditTime=@res_EditTime  where res_ID=@res_ID";
            SqlParameter[] param = {
                                     new SqlParameter("@Res_GoalScore",resume.Res_GoalScore),
                                     new SqlParameter("@Res_GoalName",resume.Res_GoalName),
                                     new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                     new SqlParameter("@res_ID",resume.Res_ID)   
                                   };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);
        }

        /// <summary>
        /// 根据userID查询简历数量
        /// </summary>
        public string  GetResumeCount(string UserID)
        {
            string strCount="";
            // COUNT without GROUP BY always yields exactly one row, so the reader finds a row and
            // a user with no resumes gets "0", not "".
            sql = "select count(res_ID) count from zp_Resume where user_ID=@user_ID";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", UserID));
            if (dr.Read())
            {
                strCount = dr["count"].ToString();
            }
           
            dr.Close();
            dr.Dispose();
            return strCount;
        }

        /// <summary>
        /// 根据ResumeID查询一条数据
        /// </summary>
        public DataSet GetResumeInfo(string ResumeID)
        {
           // Loads one resume's own columns, without joins to lookup tables, so the raw ids
           // (Trade_ID, Sort_ID, Jl_ID and so on) come back as stored.
           SqlDataAdapter adapter = new SqlDataAdapter("select res_ID,res_Name,User_ID ,Trade_ID ,Sort_ID,Jl_ID,WorkTime_ID ,Jw_ForeignWork ,Jw_CurrentMoney ,Jn_ID ,Jw_Trade,Jw_JobSort,Jw_CityName,Jw_WillMoney ,Jw_DaoGang ,Jw_Remark ,Res_GoalScore,Res_GoalName,res_Skill,res_CreartTime,res_EditTime from zp_Resume where res_ID=@res_ID", con);
            adapter.SelectCommand.Parameters.AddWithValue("@res_ID", ResumeID);
            DataSet dataSet = new DataSet();
            // The table is named "ResumeInfo" here, unlike the "zp_Resume" name used by the other
            // queries in this class. Callers must index by this name.
            adapter.Fill(dataSet, "ResumeInfo");
            adapter.Dispose();
            return dataSet;
        }
        public string GetJobID(string JobSortID)
        {
            string strJobID = "";
            // Maps a job sort id to its parent job_ID in zp_JobSort. It returns "" when the sort
            // id is not found.
            sql = "select job_ID from zp_JobSort where sort_ID=@sort_ID";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@sort_ID", JobSortID));
            if (dr.Read())
            {
                strJobID = dr["job_ID"].ToString();
            }

            dr.Close();
            dr.Dispose();
            return strJobID;
        }

        /// <summary>
        ///更新简历：教育经历、语言能力、工作经历
        /// </summary>
        public int  update_ResumeEduLanExp(zp_Model.zp_Education edu, zp_Model.zp_ResumeLanguage resLanguage, zp_Model.zp_ResumeJobExperience resjobexp)
        {
            int ii = 0;
            // ReadCommitted isolation with the manager's default timeout bounds how long the three
            // inserts below may hold the transaction open.
            System.Transactions.TransactionOptions TransOptions = new System.Transactions.TransactionOptions();
            TransOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            TransOptions.Timeout = System.Transactions.TransactionManager.DefaultTimeout;

            // With TransactionScopeOption.Required, the scope joins an ambient transaction if the
            // caller already has one, and otherwise starts a new one.
            System.Transactions.TransactionScope transscope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, TransOptions);

            try
            {
                zp_EducationDao eduDao = new zp_EducationDao();
                zp_ResumeLanguageDao rlDao = new zp_ResumeLanguageDao();
                zp_ResumeJobExperienceDao reJobExpDao = new zp_ResumeJobExperienceDao();
                // Each insert is followed by a lookup of the new row's id, which is written back
                // onto the model. Callers get edu, resLanguage and resjobexp back with Edu_ID,
                // Rl_ID and Exp_ID filled in.
                bool boo = eduDao.Insert_Education(edu);
                bool allInserted = boo;
                if (boo)
                {
                    edu.Edu_ID = Convert.ToInt32(eduDao.Select_EducationID(edu));
                }

                // The language insert runs even when the education insert failed. allInserted
                // keeps any earlier false, so one failed insert is enough to stop the commit
                // below.
                boo = rlDao.Insert_ResumeLanguage(resLanguage);
                allInserted = allInserted && boo;
                if (boo)
                {
                    resLanguage.Rl_ID = Convert.ToInt32(rlDao.Select_ResumeLanguageID(resLanguage));
                }

                // The job-experience insert goes last. Its id lookup happens only when its own
                // insert reported success.
                boo = reJobExpDao.Insert_JobExperience(resjobexp);
                allInserted = allInserted && boo;
                if (boo)
                {
                    resjobexp.Exp_ID = Convert.ToInt32(reJobExpDao.Select_ResExperienceID(resjobexp));
                }
                // Each id is an int, so its ToString is never null or empty. ii becomes 1 only
                // when all three inserts returned true.
                boo = allInserted && (!string.IsNullOrEmpty(edu.Edu_ID.ToString()) && !string.IsNullOrEmpty(resLanguage.Rl_ID.ToString()) && !string.IsNullOrEmpty(resjobexp.Exp_ID.ToString()));
                if (boo)
                {
                    ii = 1;  //成功
                }

            }
            catch (SqlException e)
            {
                // Disposing the scope without Complete rolls back the transaction. The error is
                // then rethrown as a plain Exception carrying only the message, so callers cannot
                // catch it as SqlException.
                transscope.Dispose();
                throw new Exception(e.Message);
            }

            // Complete runs only when every insert succeeded.
            if (ii == 1)
                transscope.Complete();
            // Dispose ends the scope. When Complete was not called, the work done inside it is
            // rolled back, and the method returns 0.
            transscope.Dispose();
            return ii;
        }
        /// <summary>
        /// 根据res_ID修改简历名称
        /// </summary>
        public int update_ResumeName(string res_ID,string res_Name)
        {
            // Renames one resume and refreshes its edit time. This format string puts two spaces
            // between the date and time parts, unlike the single space used elsewhere in this
            // class.
            sql = "update zp_Resume set res_Name=@res_Name,res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] param = {
                                       new SqlParameter("@res_Name",res_Name),
                                       new SqlParameter("@res_ID",res_ID),
                                       new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd  HH:mm:ss"))
                                   };
            return SqlHelper.ExecuteNonQuery(sql,CommandType.Text,param);
        }
        /// <summary>
        /// 根据res_ID修改简历特长
        /// </summary>
        public int update_ResumeSkill(string res_ID,string res_Skill)
        {
            // Replaces the free-text skill column of one resume and refreshes its edit time. It
            // returns the affected row count.
            sql = "update zp_Resume set res_Skill=@res_Skill,res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] param = {
                                       new SqlParameter("@res_ID",res_ID),
                                       new SqlParameter("@res_Skill",res_Skill),
                                       new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd  HH:mm:ss"))
                                   };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);
        }
        /// <summary>
        /// 删除简历
        /// </summary>
        public bool Delete_Resume(zp_Model.zp_Resume resume)
        {
            bool boo = false;
            try
            {
                //1、删除简表
                string delRes = "delete zp_Resume where res_ID=@res_ID";
                // The resume row is deleted first, then its education, job-experience and language
                // rows by the same res_ID. Each delete is a separate SqlHelper call.
                SqlHelper.ExecuteSql(delRes, new SqlParameter("@res_ID", resume.Res_ID));
           
                string delEdu = "delete zp_Education where res_ID=@res_ID";
           
                SqlHelper.ExecuteSql(delEdu, new SqlParameter("@res_ID", resume.Res_ID));
               
                string delJobExp = "delete zp_ResumeJobExperience where res_ID=@res_ID";
           
                 SqlHelper.ExecuteSql(delJobExp, new SqlParameter("@res_ID", resume.Res_ID));
                
                string delLan = "delete zp_ResumeLanguage where res_ID=@res_ID";
               
                SqlHelper.ExecuteSql(delLan, new SqlParameter("@res_ID", resume.Res_ID));

               
                boo = true;
            }
            catch
            {
                // Any exception from any of the four deletes gives false. Deletes that already ran
                // before the failure are not undone here.
                boo = false;
            }
            return boo;
        }

        /// <summary>
        /// 根据user_ID查询最近更新时间
        /// </summary>
        public string GetEditTime(string user_ID)
        {
            string date = "";
             // Returns the newest res_EditTime among all of the user's resumes, or "" when the
             // user has none.
             sql = "select top 1 res_EditTime from zp_Resume where user_ID=@user_ID order by res_EditTime desc";
             SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
             if (dr.Read())
             {
                 date = dr["res_EditTime"].ToString();
             }
            
             dr.Close();
             dr.Dispose();
            return date;
        }

      /// <summary>
      /// 根据简历ID修改最近刷新时间
      /// </summary>
        public bool ResEditTime(string res_ID)
        {
            try
            {
                // The local sql hides the field, so this method leaves the shared buffer
                // untouched.
                string sql = "update zp_Resume set res_EditTime=@res_EditTime where res_ID=@res_ID";
                SqlParameter[] param = {
                                           new SqlParameter("@res_ID",res_ID),
                                           new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                };
                // The affected row count is ignored, so an unknown res_ID still returns true.
                // False comes only from an exception.
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);

            }
            catch
            {
                return false;
            }
           

            return true;
        }

        /// <summary>
        /// 根据简历ID修改所有简历的最近刷新时间
        /// </summary>
        public bool ResEditTimeAll(string res_ids)
        {
            try
            {
                // The id string is reduced by ToIdList to plain numbers joined by commas before it
                // is placed in the IN list. For example, "3, 5,x" becomes IN (3,5), and input with
                // no usable id becomes IN (0).
                string sql = "update zp_Resume set res_EditTime=@res_EditTime where res_ID in ("+ToIdList(res_ids)+")";
                SqlParameter[] param = {
                                          
                                           new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                       };
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);

            }
            catch
            {
                return false;
            }


            return true;
        }
      
        /// <summary>
        /// 简历中心
        /// </summary>
        public DataSet GetResumeTop20()
        {
            // Uses implicit inner joins, so a resume missing a matching user, job sort, work-time
            // or qualification row does not appear. The 20 rows are the most recently edited.
            sql = "select top 20 zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID order by res_EditTime desc";
            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_Resume");
            adapter.Dispose();

            return dataSet;
        }

        /// <summary>
        /// 首页  简历中心
        /// </summary>
        public DataSet GetResumeTop10()
        {

            // Same joins and order as GetResumeTop20, limited to 10 rows, with jw_WillMoney added
            // to the columns.
            sql = "select top 10 zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID order by res_EditTime desc";
           
            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_Resume");
            adapter.Dispose();

            return dataSet;
        }
        /// <summary>
        /// 首页  简历中心--查询全部
        /// </summary>
        public DataSet GetAllResume()
        {
            // Same columns as GetResumeTop10 with no row limit and no sort_ID filter.
            sql = "select zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID order by res_EditTime desc";
            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_Resume");
            adapter.Dispose();

            return dataSet;
        }

        /// <summary>
        /// 首页  简历中心--查询记录集
        /// </summary>
        public DataSet GetAllResume(int top)
        {
            string sTop = "";
            // A top of -1 means no TOP clause. Any other value is written as " top N", so top = 5
            // yields "select  top 5 ...".
            if (top != -1)
                sTop = " top " + top;
            // Unlike the parameterless overload, this query keeps only resumes whose sort_ID is
            // above 1.
            sql = "select " + sTop + " zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID    and zp_Resume.sort_ID>1 order by res_EditTime desc";

            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_Resume");
            adapter.Dispose();

            return dataSet;
        }

        /// <summary>
        /// 简历中心----查询分页
        /// </summary>
        public DataSet GetPageResume(string pageStar, string pageSize, out int totalCount)
        {
            // The parameter order follows proc_DataPagination's arguments: fields, table
            // expression, WHERE text without the keyword, ORDER BY text, page size, current page,
            // page count and record count.
            IDataParameter[] parm ={
                          new SqlParameter("@strFields",SqlDbType.VarChar),
                          new SqlParameter("@strTableName",SqlDbType.VarChar),
                          new SqlParameter("@strWhere",SqlDbType.VarChar),
                          new SqlParameter("@strOrderBy",SqlDbType.VarChar),
                          new SqlParameter("@PageSize",SqlDbType.Int),
                          new SqlParameter("@CurrentPage",SqlDbType.Int),
                          new SqlParameter("@PageCount",SqlDbType.Int),
                          new SqlParameter("@RecordCount",SqlDbType.Int)
                                };

            parm[0].Value = "res.user_id,res.res_Name,res_ID,ub.ub_name,ub.ub_Sex,ub.ub_Birthday,qua.qua_name,js.Sort_name,wt.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill,res.jw_CityName ";
            // This table expression uses inner joins, so resumes lacking any of the four lookup
            // rows are left out of both the page and the count.
            parm[1].Value = "zp_Resume res inner join zp_UserBasicInfo ub on ub.user_ID=res.user_ID inner join zp_JobSort js on js.sort_ID=res.sort_ID  inner join zp_WorkTime wt on wt.wt_ID=res.WorkTime_ID inner join zp_Qualification qua on ub.qua_ID=qua.qua_ID ";
            parm[2].Value = " res.sort_ID>1 ";
            parm[3].Value = " res.res_EditTime desc";
            parm[4].Value = pageSize;
            // pageStar is passed as the procedure's CurrentPage.
            parm[5].Value = pageStar;
            parm[6].Value = 0;
            parm[7].Value = 0;
            // Only RecordCount is marked as output here, and PageCount is passed in as an input
            // value of 0.
            parm[7].Direction = ParameterDirection.Output;
            DataSet ds = SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), parm);
            // The total row count is parsed from the output parameter after the call, and the
            // caller reads it through totalCount.
            totalCount = int.Parse(parm[7].Value.ToString());

            return ds;
        }

        public DataSet SelectResByCondition(string condition)
        {
            // Matches the one condition against twelve text columns at once, including the trade
            // name, which pulls zp_Trade into the implicit joins. It keeps only resumes with
            // sort_ID above 1.
            sql = "select zp_UserBasicInfo.user_ID, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_Trade.Trade_name ,zp_Qualification.qua_name,zp_JobSort.Sort_name,WorkTime_ID,zp_WorkTime.wt_Name ,Jw_CurrentMoney  ,Jw_Trade,Jw_JobSort,Jw_WillMoney,res_Skill,res_EditTime from zp_Resume,zp_UserBasicInfo,zp_Trade ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and zp_Trade.trade_ID=zp_Resume.trade_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID  and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID  and (zp_UserBasicInfo.ub_name like @condition or zp_Resume.res_Name like  @condition or ub_Sex like @condition or trade_name like @condition or sort_name like @condition or wt_Name like @condition  or jw_Trade like @condition or jw_JobSort like @condition  or jw_Remark like @condition or res_GoalScore like @condition or res_GoalName like @condition or res_Skill like @condition)  and zp_Resume.sort_ID>1  order by res_EditTime desc";
          
            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            // The condition is wrapped in % for substring matching, so "net" becomes "%net%". A %
            // or _ inside the condition still acts as a LIKE wildcard.
            adapter.SelectCommand.Parameters.AddWithValue("@condition", "%" + condition + "%");
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_Resume");
            adapter.Dispose();

            return dataSet;
        }

        public DataSet GetResume(string res_ID,string user_ID)
        {
            // Requires both res_ID and the owner's user_ID to match, so a resume id paired with
            // another user's id returns no row. It joins eleven tables, including city through
            // city_CodeJZ, so a missing lookup row in any of them also yields an empty table.
            sql = "select res_ID,res_Name,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_City.city_name,zp_Political.pol_name,zp_Minzu.mz_name,ub_MarryState,ub_ContactNumber1,zp_Trade.Trade_name ,zp_JobSort.Sort_name,zp_JobLevel.Jl_name,zp_WorkTime.wt_Name,Jw_ForeignWork ,Jw_CurrentMoney ,zp_JobNature.Jn_name ,Jw_Trade,Jw_JobSort,Jw_CityName,Jw_WillMoney ,zp_DaoGang.dg_DaoGang ,Jw_Remark ,Res_GoalScore,Res_GoalName,res_Skill,res_CreartTime,res_EditTime from zp_Resume,zp_UserBasicInfo,zp_Trade ,zp_JobSort,zp_JobLevel,zp_WorkTime,zp_JobNature,zp_DaoGang,zp_City,zp_Political,zp_Minzu  where res_ID=@res_ID and zp_Resume.user_ID=@user_ID and zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_Trade.trade_ID=zp_Resume.trade_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_JobLevel.jl_ID=zp_Resume.jl_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_JobNature.jn_ID=zp_Resume.jn_ID and zp_DaoGang.dg_ID=zp_Resume.jw_DaoGang and zp_City.city_Code=zp_UserBasicInfo.city_CodeJZ and zp_Political.pol_ID=zp_UserBasicInfo.pol_ID and zp_Minzu.mz_ID=zp_UserBasicInfo.mz_ID";

            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            adapter.SelectCommand.Parameters.AddWithValue("@res_ID", res_ID);
            adapter.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_Resume");
            adapter.Dispose();

            return dataSet;
        }

        public DataSet GetResumeByTradeID(string trade_ID)
        {
            // Same list shape as GetResumeTop10 without a row limit, filtered to one trade_ID.
            sql = "select zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and  trade_ID=@trade_ID order by res_EditTime desc";

            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            adapter.SelectCommand.Parameters.AddWithValue("@trade_ID", trade_ID);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_Resume");
            adapter.Dispose();

            return dataSet;
        }

        public DataSet GetResumeByJob(string job_ID)
        {
            // Filters by job: the subquery expands job_ID to all of its job sort ids, and any
            // resume in one of those sorts matches.
            sql = "select zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and zp_Resume.sort_ID in (select sort_ID from zp_JobSort where job_ID=@job_ID) order by res_EditTime desc";

            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            adapter.SelectCommand.Parameters.AddWithValue("@job_ID", job_ID);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_Resume");
            adapter.Dispose();

            return dataSet;
        }


        public DataSet GetResumeByJobSort(string sort_ID)
        {
            // Filters by a single job sort id, not the whole job group that GetResumeByJob covers.
            sql = "select zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and zp_Resume.sort_ID=@sort_ID order by res_EditTime desc";

            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            adapter.SelectCommand.Parameters.AddWithValue("@sort_ID", sort_ID);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_Resume");
            adapter.Dispose();

            return dataSet;
        }

        #region 2.7
        /// <summary>
        /// 设置简历推荐
        /// </summary>
        public bool ResTJ(string res_ID)
        {
            // Marks a resume as recommended by setting res_TJ to 1 and stamping res_TJDate. It
            // returns true when a row was updated.
            sql = "update zp_Resume set res_TJ=1 , res_TJDate=@res_TJDate where res_ID=@res_ID";
            SqlParameter[] param = {
                                           new SqlParameter("@res_TJDate",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                           new SqlParameter("@res_ID",res_ID)
                                       };

            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param) > 0;

        }
        /// <summary>
        /// 获取简历推荐列表
        /// </summary>
        public DataSet GetTJ()
        {
            // Lists the ten recommended resumes with the newest recommendation date first.
            sql = "select top 10 zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_Qualification.qua_name,jw_JobSort,res_TJDate from zp_Resume,zp_UserBasicInfo ,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID   and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and zp_Resume.res_TJ=1 order by res_TJDate desc";

            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_Resume");
            adapter.Dispose();

            return dataSet;
        }
        #endregion


        #region 2.8 简历查询
        /// <summary>
        /// 高级搜索，查简历
        /// </summary>
        public DataSet AdvanceSearchPro(string pageStar, string pageSize, out int totalCount, string sort_ID, int trade_ID, string name, int job_ID)
        {
            StringBuilder strWhere = new StringBuilder();
            // A job_ID of 1 means no job filter. Other values are formatted straight into the
            // subquery, since the parameter is an int.
            if (job_ID != 1)
            {
                strWhere.AppendFormat(" and (zp_Resume.sort_ID in (select sort_ID from zp_JobSort where job_ID={0}))", job_ID);
            }
            // A sort_ID of "1" means no sort filter. Otherwise the string is treated as a
            // comma-separated id list.
            if (sort_ID != "1")
            {
                //2.6.1  解决联动下最后一级的查询问题
                if (sort_ID.Contains(","))
                    sort_ID += "0";
        
                strWhere.AppendFormat(" and  zp_Resume.sort_ID in ({0})", ToIdList(sort_ID));
            }
            // A trade_ID of 1 means no trade filter.
            if (trade_ID != 1)
            {
                strWhere.AppendFormat(" and zp_Resume.trade_ID={0}", trade_ID);
            }
            //增加关键词条件
            if (!string.IsNullOrEmpty(name) && !name.Equals("请输入关键词"))
            {
                // The keyword goes into string literals with each single quote doubled, so O'Neil
                // is matched as O''Neil inside the SQL text.
                strWhere.AppendFormat(" and (zp_UserBasicInfo.ub_name like '%{0}%' or zp_Resume.res_Name like '%{0}%' or ub_Sex like '%{0}%' or trade_name like '%{0}%' or sort_name like '%{0}%' or wt_Name like '%{0}%'  or jw_Trade like '%{0}%' or jw_JobSort like '%{0}%'  or jw_Remark like '%{0}%' or res_GoalScore like '%{0}%' or res_GoalName like '%{0}%' or res_Skill like '%{0}%')", name.Replace("'", "''"));
            }

            //指定筛选字段及其表
            string sWhere = "zp_Resume.sort_ID>1 " + strWhere.ToString();
            // A page number of "0" is treated as the first page.
            if (pageStar == "0")
                pageStar = "1";

            //优化查询
            IDataParameter[] parm ={
                          new SqlParameter("@strFields",SqlDbType.VarChar),
                          new SqlParameter("@strTableName",SqlDbType.VarChar),
                          new SqlParameter("@strWhere",SqlDbType.VarChar),
                          new SqlParameter("@strOrderBy",SqlDbType.VarChar),
                          new SqlParameter("@PageSize",SqlDbType.Int),
                          new SqlParameter("@CurrentPage",SqlDbType.Int),
                          new SqlParameter("@PageCount",SqlDbType.Int),
                          new SqlParameter("@RecordCount",SqlDbType.Int)
                                };
            parm[0].Value = "zp_UserBasicInfo.user_ID, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_Trade.Trade_name ,zp_Qualification.qua_name,zp_JobSort.Sort_name,WorkTime_ID,zp_WorkTime.wt_Name ,Jw_CurrentMoney,Jw_Trade,Jw_JobSort,Jw_WillMoney,res_Skill,res_EditTime,zp_Resume.res_Name,zp_Resume.jw_CityName";
            // Trade, work time and qualification use left joins here, so a resume missing those
            // lookup rows still appears, unlike GetPageResume. The user and job sort joins stay
            // inner.
            parm[1].Value = "zp_Resume inner join zp_UserBasicInfo on zp_UserBasicInfo.user_ID=zp_Resume.user_ID left join zp_Trade on zp_Trade.trade_ID=zp_Resume.trade_ID inner join zp_JobSort on zp_JobSort.sort_ID=zp_Resume.sort_ID left join zp_WorkTime on zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID left join zp_Qualification on zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID";
            parm[2].Value = sWhere;
            parm[3].Value = "  res_EditTime desc";
            parm[4].Value = pageSize;
            parm[5].Value = pageStar;
            parm[6].Value = 0;
            // Both PageCount and RecordCount are output parameters in this call. Only RecordCount
            // is read back.
            parm[6].Direction = ParameterDirection.Output;
            parm[7].Value = 0;
            parm[7].Direction = ParameterDirection.Output;
            DataSet ds = SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), parm);
            totalCount = int.Parse(parm[7].Value.ToString());

            return ds;
        }
        #endregion

        #region 2.4.2 投递记录

        /// <summary>
        /// 根据个人ID查询个人投递记录
        /// </summary>
        public DataSet GetJobLetter(string user_ID)
        {
            // Returns one user's job letters oldest first, in a table named "zp_JobLetter".
            sql = "select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where user_ID=@user_ID order by jl_Time asc ";
            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            adapter.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "zp_JobLetter");
            adapter.Dispose();
            return dataSet;
        }

        /// <summary>
        /// 根据ID查询投递记录信息
        /// </summary>
        public string GetJobLetterByID(string jl_ID)
        {

            string str = "";
            // Returns only the letter body, or "" when the id is not found.
            sql = "select jl_Content from zp_JobLetter where jl_ID=@jl_ID";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@jl_ID", jl_ID));
            if (dr.Read())
            {
                str = dr["jl_Content"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return str;
        }
        #endregion


        #region 2.4.2 简历探探

        /// <summary>
        ///卡号简历保存
        /// </summary>
        public bool ResumeIdSave(zp_ResumeId mode)
        {
            // The local sql hides the shared field.
            string sql = string.Empty;

            // Without a rid the method does nothing and returns false. That is the only path that
            // returns false.
            if (!string.IsNullOrEmpty(mode.rid))
            {
                string str = "";
                sql = "select count(*) as 'count' from zp_resumeId where rid = @rid";
                // Checks whether a wish record already exists for this rid, to choose between the
                // update and insert paths below.
                SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@rid", mode.rid));
                if (dr.Read())
                {
                    str = dr["count"].ToString();
                }
                dr.Close();
                dr.Dispose();

                // COUNT(*) returns one row, so str holds a number here. A value above zero selects
                // the update path, otherwise a new record is inserted.
                if (int.Parse(str) > 0)
                {
                    sql = "update zp_resumeId set WishTradeId=@WishTradeId,WishJobSortId=@WishJobSortId,WishAddressId=@WishAddressId where rid=@rid";
                    SqlParameter[] para2 = {
                                       new SqlParameter("@rid",mode.rid),
                                       new SqlParameter("@WishTradeId",mode.WishTradeId),
                                       new SqlParameter("@WishJobSortId",mode.WishJobSortId),
                                       new SqlParameter("@WishAddressId",mode.WishAddressId)
                          };
                    // The affected row count is not checked, so true is returned whether or not
                    // the statement changed a row.
                    SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para2);

                    return true;

                }
                else
                {
                    sql = "insert into zp_resumeId(rid,WishTradeId,WishJobSortId,WishAddressId) values(@rid,@WishTradeId,@WishJobSortId,@WishAddressId)";
                    SqlParameter[] para3 = {
                                       new SqlParameter("@rid",mode.rid),
                                       new SqlParameter("@WishTradeId",mode.WishTradeId),
                                       new SqlParameter("@WishJobSortId",mode.WishJobSortId),
                                       new SqlParameter("@WishAddressId",mode.WishAddressId)
                          };
                    SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para3);

                    return true;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// 获取探探
        /// </summary>
        public zp_ResumeId GetResumeId(string rid)
        {
            // Loads the wish record for one rid. Only the first row is used if several share the
            // rid.
            sql = "select * from  zp_Resumeid where rid = @rid";
          

            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
            adapter.SelectCommand.Parameters.AddWithValue("@rid", rid);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            adapter.Dispose();
            // Returns null when no record exists. Otherwise each wish column comes back as a
            // string, with DBNull turning into "".
            if (dt.Rows.Count > 0)
            {
                zp_ResumeId resId = new zp_ResumeId();
                resId.rid = rid;
                resId.WishTradeId =  dt.Rows[0]["WishTradeId"].ToString();
                resId.WishJobSortId = dt.Rows[0]["WishJobSortId"].ToString();
                resId.WishAddressId = dt.Rows[0]["WishAddressId"].ToString();
                return resId;
            }
            else
                return null;
        }
        /// <summary>
        /// 获取行业
        /// </summary>
        public string GetWishTrade(string WishTradeId)
        {
            // Turns a comma-separated trade id list into the matching trade names.
            sql = "select * from zp_Trade where trade_ID in ("+ToIdList(WishTradeId)+")";
           

            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);
           
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            adapter.Dispose();
            string str = string.Empty;
            // Names are joined with commas in the order the rows arrive. No ORDER BY is given, so
            // that order is whatever the server returns. With no matching rows, the result is "".
            foreach (DataRow dr in dt.Rows)
            {
                if (string.IsNullOrEmpty(str))
                {
                    str = dr["trade_Name"].ToString();
                }
                else
                    str = str + "," + dr["trade_Name"].ToString();
            }

            return str;
        }

        /// <summary>
        /// 获取职能
        /// </summary>
        public string GetWishJobSort(string WishJobSortId)
        {
            // Same as GetWishTrade for job sort ids, reading sort_Name.
            sql = "select * from zp_JobSort where sort_id in (" + ToIdList(WishJobSortId) + ")";


            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);

            DataTable dt = new DataTable();
            adapter.Fill(dt);
            adapter.Dispose();
            string str = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                if (string.IsNullOrEmpty(str))
                {
                    str = dr["sort_Name"].ToString();
                }
                else
                    str = str + "," + dr["sort_Name"].ToString();
            }

            return str;
        }

        /// <summary>
        /// 获取城市
        /// </summary>
        public string GetWishAddress(string WishAddressId)
        {
            // Same as GetWishTrade for city ids, reading city_Name.
            sql = "select * from zp_City where city_id in (" + ToIdList(WishAddressId) + ")";


            SqlDataAdapter adapter = new SqlDataAdapter(sql, con);

            DataTable dt = new DataTable();
            adapter.Fill(dt);
            adapter.Dispose();
            string str = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                if (string.IsNullOrEmpty(str))
                {
                    str = dr["city_Name"].ToString();
                }
                else
                    str = str + "," + dr["city_Name"].ToString();
            }

            return str;
        }

        #endregion

        #region 2.6.0 面试邀请
        /// <summary>
        /// 获取企业面试邀请列表
        /// </summary>
        public DataSet GetJobInterPage(string user_ID, string pageStar, string pageSize, out int totalCount)
        {
            IDataParameter[] parm ={
                          new SqlParameter("@strFields",SqlDbType.VarChar),
                          new SqlParameter("@strTableName",SqlDbType.VarChar),
                          new SqlParameter("@strWhere",SqlDbType.VarChar),
                          new SqlParameter("@strOrderBy",SqlDbType.VarChar),
                          new SqlParameter("@PageSize",SqlDbType.Int),
                          new SqlParameter("@CurrentPage",SqlDbType.Int),
                          new SqlParameter("@PageCount",SqlDbType.Int),
                          new SqlParameter("@RecordCount",SqlDbType.Int)
                                };

            long personId;
            // If user_ID does not parse as a number, personId stays 0, and the filter becomes
            // Person_ID=0.
            long.TryParse(user_ID, out personId);
            parm[0].Value = "ID,EndDate,Contents,com_Name,com_ID,a.rel_ID,a.Company_ID,a.send_Date";
            parm[1].Value = "zp_Interview a inner join zp_Company b on a.Company_ID=b.[user_ID] ";
            // Only rows with InType 0 for this person are listed, joined to the company that sent
            // them, with the latest EndDate first.
            parm[2].Value = " InType=0 and Person_ID=" + personId;
            parm[3].Value = " EndDate Desc";
            parm[4].Value = pageSize;
            parm[5].Value = pageStar;
            parm[6].Value = 0;
            parm[6].Direction = ParameterDirection.Output;
            parm[7].Value = 0;
            parm[7].Direction = ParameterDirection.Output;
            DataSet ds = SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), parm);
            totalCount = int.Parse(parm[7].Value.ToString());

            return ds;
        }
        #endregion

        /// <summary>
        /// 将逗号分隔的ID串整理为只含数字的列表
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Keeps only the parts of a comma-separated string that parse as a long, rewritten in
            // normal form. For example, " 4, x,007" becomes "4,7".
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string part in ids.Split(','))
                {
                    long id;
                    // Parts that are empty, non-numeric or outside the long range are dropped
                    // without error.
                    if (long.TryParse(part.Trim(), out id))
                        list.Add(id.ToString());
                }
            }
            // When nothing survives, "0" is returned, so callers always get a non-empty list for
            // an IN clause. For example, null or "a,b" gives "0".
            return list.Count > 0 ? string.Join(",", list) : "0";
        }

    }
}
