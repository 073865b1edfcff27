/*
 * Keeps two per-user counters, ResumeBrowse and ResumeDown, in zp_RoleIsCount rows identified by
 * user_ID. Get(DataRow) maps rows for the two reads. Get(int) and most updates match on user_ID,
 * but Update(Mzp_RoleIsCount) matches on the row ID. Add and the model-based Update build their
 * column lists from whichever fields are non-null. UpdateCount and UpdateCountResumeDown add a
 * delta inside the UPDATE itself, while the string overloads overwrite a counter with a given
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Job.DBUtility;
using Job.Common;
using zp_Model;
namespace zp_Dao
{
    public class Dzp_RoleIsCount
    {
        /// <summary>
        /// user_ID and ResumeBrowse are parsed only when their text is non-empty, meaning not NULL.
        /// ResumeDown goes through ConvertHelper.ToInt32 instead.
        /// </summary>
        public Mzp_RoleIsCount Get(DataRow dr)
        {
            Mzp_RoleIsCount model = new Mzp_RoleIsCount();
            if (dr["ID"].ToString() != "")
            {
                model.ID = int.Parse(dr["ID"].ToString());
            }
            if (dr["user_ID"].ToString() != "")
            {
                model.user_ID = int.Parse(dr["user_ID"].ToString());
            }
            if (dr["ResumeBrowse"].ToString() != "")
            {
                model.ResumeBrowse = int.Parse(dr["ResumeBrowse"].ToString());
            }
            model.ResumeDown = ConvertHelper.ToInt32(dr["ResumeDown"]);
            return model;
        }

        /// <summary>
        /// Resets only the browse counter of one user to 0; ResumeDown is left as it is.
        /// </summary>
        public void Update(string userid)
        {
            string strsql = "update zp_RoleIsCount set ResumeBrowse=0 where user_ID=@user_ID";
            SqlParameter[] parameters = { new SqlParameter("@user_ID", userid) };
            SqlHelper.ExecuteSql(strsql, parameters);
        }


        /// <summary>
        /// Returns every row with no ORDER BY, each mapped through Get(DataRow).
        /// </summary>
        public List<Mzp_RoleIsCount> Get()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select * from zp_RoleIsCount");
            DataSet ds = SqlHelper.Query(strSql.ToString());
            List<Mzp_RoleIsCount> list = new List<Mzp_RoleIsCount>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
        /// <summary>
        /// 得到一个对象实体 u_id
        /// </summary>
        public Mzp_RoleIsCount Get(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // Despite the name id, this looks up user_ID. The first matching row is mapped, and
            // null is returned when the user has no row.
            strSql.AppendFormat("select * from zp_RoleIsCount where user_ID=" + id);
            DataTable dt = SqlHelper.Query(strSql.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                return Get(dt.Rows[0]);
            }
            else
                return null;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Mzp_RoleIsCount model)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            string id;
            // strSql1 collects column names and strSql2 the matching values, each followed by a
            // comma. Null fields are left out of the insert entirely.
            if (model.user_ID != null)
            {
                strSql1.Append("user_ID,");
                strSql2.Append("" + model.user_ID + ",");
            }
            if (model.ResumeBrowse != null)
            {
                strSql1.Append("ResumeBrowse,");
                strSql2.Append("" + model.ResumeBrowse + ",");
            }
            // ResumeDown is always added, so neither builder is ever empty when the trailing comma
            // is cut off below. Example: user_ID 7, ResumeBrowse null and ResumeDown converting to
            // 2 give "insert into zp_RoleIsCount(user_ID,ResumeDown) values (7,2);select
            // @@IDENTITY".
            strSql1.Append("ResumeDown,");
            strSql2.Append("" + ConvertHelper.ToInt32(model.ResumeDown) + ",");
            strSql.Append("insert into zp_RoleIsCount(");
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            strSql.Append(";select @@IDENTITY");
            id = SqlHelper.Query(strSql.ToString()).Tables[0].Rows[0][0].ToString();
            return Convert.ToInt32(id);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(Mzp_RoleIsCount model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_RoleIsCount set ");
            // Each non-null field appends "column=value,". For example, only ResumeBrowse 5 gives
            // "set ResumeBrowse=5".
            if (model.user_ID != null)
            {
                strSql.Append("user_ID=" + model.user_ID + ",");
            }
            if (model.ResumeBrowse != null)
            {
                strSql.Append("ResumeBrowse=" + model.ResumeBrowse + ",");
            }
            if (model.ResumeDown != null)
            {
                strSql.Append("ResumeDown=" + ConvertHelper.ToInt32(model.ResumeDown) + ",");
            }
            // At least one field must be non-null. With none there is no comma, LastIndexOf
            // returns -1, and Remove throws ArgumentOutOfRangeException.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // This overload matches on the row ID, unlike the others in this class, which match on
            // user_ID.
            strSql.Append(" where ID=" + model.ID + " ");
            return SqlHelper.ExecuteSql(strSql.ToString());
        }
        public int Update(string userid, string Browse)
        {
            // Overwrites ResumeBrowse for one user with the given text, which the server converts
            // to the column type.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_RoleIsCount set ");
            strSql.Append("ResumeBrowse=@ResumeBrowse");
            strSql.Append(" where user_ID=@user_ID ");
            SqlParameter[] parameters = {
                new SqlParameter("@ResumeBrowse", Browse),
                new SqlParameter("@user_ID", userid)};
            return SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新简历下载
        /// </summary>
        public int UpdateResumeDown(string userid,string resumeDown)
        {
            // Same pattern for the download counter: the value is replaced, not incremented.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_RoleIsCount set ");
            strSql.Append("ResumeDown=@ResumeDown");
            strSql.Append(" where user_ID=@user_ID ");
            SqlParameter[] parameters = {
                new SqlParameter("@ResumeDown", resumeDown),
                new SqlParameter("@user_ID", userid)};
            return SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新执行统计，简历浏览部分
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateCount(Mzp_RoleIsCount model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_RoleIsCount set ");
            // The addition happens inside the UPDATE, so no prior read is needed; stored 3 plus
            // ResumeBrowse 1 gives 4. ResumeBrowse must have a value, or no comma is appended and
            // Remove(-1, 1) throws.
            if (model.ResumeBrowse.HasValue)
            {
                strSql.Append("ResumeBrowse=ResumeBrowse+" + model.ResumeBrowse + ",");
            }
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // The row is chosen by model.user_ID, not model.ID.
            strSql.Append(" where user_ID=" + model.user_ID + " ");
            return SqlHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 更新简历下载统计
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateCountResumeDown(Mzp_RoleIsCount model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_RoleIsCount set ");
            if (model.ResumeDown.HasValue)
            {
                // Works like UpdateCount, on ResumeDown: stored 2 plus 1 gives 3. Without a value,
                // Remove(-1, 1) throws.
                strSql.Append("ResumeDown=ResumeDown+" + model.ResumeDown + ",");
            }
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            strSql.Append(" where user_ID=" + model.user_ID + " ");
            return SqlHelper.ExecuteSql(strSql.ToString());
        }
    }
}
