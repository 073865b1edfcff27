/*
 * Maps rows of the zp_CompanyConfig table to Mzp_CompanyConfig models and writes edited models
 * back. Both read methods run a select through SqlHelper and pass each returned DataRow to
 * Get(DataRow), so all column parsing happens in one place. Update writes all seven editable
 * columns of the row whose ID matches.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using Job.DBUtility;//Please add references
using Job.Common;
using zp_Model;//Please add references
using System.Data.OleDb;
namespace zp_Dao
{
    public class Dzp_CompanyConfig
    {
        public Dzp_CompanyConfig()
		{

        }
        /// <summary>
        /// Builds a model from one row. ID is set only when its column text is non-empty. The four
        /// count columns become 0 when empty, and a database null also prints as empty; otherwise
        /// int.Parse is used, so text such as "abc" throws FormatException. ResumeDown goes through
        /// ConvertHelper instead.
        /// </summary>
        public Mzp_CompanyConfig Get(DataRow dr)
        {
            Mzp_CompanyConfig model = new Mzp_CompanyConfig();
            if (dr["ID"].ToString() != "")
            {
                model.ID= int.Parse(dr["ID"].ToString());
            }
            model.UserType=dr["UserType"].ToString();
            model.UserPay = dr["UserPay"].ToString();
            model.Interview = string.IsNullOrEmpty(dr["Interview"].ToString())?0:int.Parse(dr["Interview"].ToString());
            model.ReleaseJobs = string.IsNullOrEmpty(dr["ReleaseJobs"].ToString()) ? 0 : int.Parse(dr["ReleaseJobs"].ToString());
            model.ResumeBrowse = string.IsNullOrEmpty(dr["ResumeBrowse"].ToString()) ? 0 : int.Parse(dr["ResumeBrowse"].ToString());
            model.TalentPool = string.IsNullOrEmpty(dr["TalentPool"].ToString()) ? 0 : int.Parse(dr["TalentPool"].ToString());
            model.ResumeDown = ConvertHelper.ToInt32(dr["ResumeDown"]);
            return model;
        }
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public void Update(Mzp_CompanyConfig model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_CompanyConfig set ");
            strSql.Append("UserType=@UserType,");
            strSql.Append("UserPay=@UserPay,");
            strSql.Append("ReleaseJobs=@ReleaseJobs,");
            strSql.Append("ResumeBrowse=@ResumeBrowse,");
            strSql.Append("TalentPool=@TalentPool,");
            strSql.Append("Interview=@Interview,");
            strSql.Append("ResumeDown=@ResumeDown");
            strSql.Append(" where ID=@ID ");
            // Parameters are matched to the SQL by name, so their order here need not follow the
            // SET clause. The index assignments below must follow this array, though: index 0 is
            // @ID, not @UserType.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@UserType", SqlDbType.VarChar,200),
					new SqlParameter("@UserPay", SqlDbType.VarChar,100),
					new SqlParameter("@ReleaseJobs", SqlDbType.Int,4),
					new SqlParameter("@ResumeBrowse", SqlDbType.Int,4),
					new SqlParameter("@TalentPool", SqlDbType.Int,4),
					new SqlParameter("@Interview", SqlDbType.Int,4),
                    new SqlParameter("@ResumeDown", SqlDbType.Int,4)
                    
                    };
            parameters[0].Value = model.ID;
            parameters[1].Value = model.UserType;
            parameters[2].Value = model.UserPay;
            parameters[3].Value = model.ReleaseJobs;
            parameters[4].Value = model.ResumeBrowse;
            parameters[5].Value = model.TalentPool;
            parameters[6].Value = model.Interview;
            parameters[7].Value = model.ResumeDown;
           


            // The affected-row count is discarded, so the caller is not told when the ID matches
            // no row.
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 得到数据列表
        /// </summary>
        public List<Mzp_CompanyConfig>  Get()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select * from zp_CompanyConfig");
            DataSet ds = SqlHelper.Query(strSql.ToString());
            List<Mzp_CompanyConfig> list = new List<Mzp_CompanyConfig>();
            // An empty table yields an empty list rather than null.
            foreach (DataRow item in ds.Tables[0].Rows)
            {
                list.Add(Get(item));
            }
            return list;
        }


        /// <summary>
        /// 得到实体
        /// </summary>
        public Mzp_CompanyConfig Get(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // id is an int, so the formatted text is a plain integer, e.g. 12 gives where ID=12.
            strSql.AppendFormat("select * from zp_CompanyConfig where ID={0}", id);
            DataTable ds = SqlHelper.Query(strSql.ToString()).Tables[0];
            // Only the first row is used. A null result means no row has that ID.
            if (ds.Rows.Count > 0)
            {
                return Get(ds.Rows[0]);
            }
            else
                return null;
        }
    }
}
