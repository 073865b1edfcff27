/*
 * Reads and writes the email-settings record in the zp_EmailConfig table through SqlHelper, using
 * parameterised SQL. GetModel loads the row with Id 1 and maps it through GetDataRow into an
 * MEmailConfig. UpdateEmailConfig writes all seven content columns back for the model's Id.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Job.DBUtility;//Please add references

namespace Job.Common
{
    /// <summary>
    /// 数据访问类:EmailConfig
    /// </summary>
    public class EmailConfig
    {
        #region 缓存
        private static System.Web.Caching.Cache cache = System.Web.HttpContext.Current.Cache;
        #endregion

        #region  BasicMethod
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void UpdateEmailConfig(MEmailConfig model)
        {
            StringBuilder strSql = new StringBuilder();
            // Every content column is overwritten on each call, so the model must carry all
            // fields, not only the changed ones.
            strSql.Append("update zp_EmailConfig set ");
            strSql.Append("WebEmailServer=@WebEmailServer,");
            strSql.Append("WebEmailName=@WebEmailName,");
            strSql.Append("WebEmailPass=@WebEmailPass,");
            strSql.Append("RegPersonalContent=@RegPersonalContent,");
            strSql.Append("RegCompanyContent=@RegCompanyContent,");
            strSql.Append("GetPassContent=@GetPassContent,");
            strSql.Append("AppInterviewContent=@AppInterviewContent");
            strSql.Append(" where Id=@Id ");
            // Parameter positions must match the index assignments below, because the array is
            // filled by position, not by name.
            SqlParameter[] parameters = {
					new SqlParameter("@WebEmailServer", SqlDbType.VarChar,200),
					new SqlParameter("@WebEmailName", SqlDbType.VarChar,200),
					new SqlParameter("@WebEmailPass", SqlDbType.VarChar,200),
					new SqlParameter("@RegPersonalContent", SqlDbType.Text),
					new SqlParameter("@RegCompanyContent", SqlDbType.Text),
					new SqlParameter("@GetPassContent", SqlDbType.VarChar,5000),
					new SqlParameter("@AppInterviewContent", SqlDbType.VarChar,5000),
					new SqlParameter("@Id", SqlDbType.Int,4)};
            parameters[0].Value = model.WebEmailServer;
            parameters[1].Value = model.WebEmailName;
            parameters[2].Value = model.WebEmailPass;
            parameters[3].Value = model.RegPersonalContent;
            parameters[4].Value = model.RegCompanyContent;
            parameters[5].Value = model.GetPassContent;
            parameters[6].Value = model.AppInterviewContent;
            // Id selects the row to update; an Id that matches no row changes nothing.
            parameters[7].Value = model.Id;

            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// Maps one result row onto a new model. Id goes through int.Parse, so a null or
        /// non-numeric Id throws. The other columns use ToString, so a database NULL becomes an
        /// empty string.
        /// </summary>
        public static MEmailConfig GetDataRow(DataRow dr)
        {
            MEmailConfig model = new MEmailConfig();
            model.Id = int.Parse(dr["Id"].ToString());
            model.WebEmailServer = dr["WebEmailServer"].ToString();
            model.WebEmailName = dr["WebEmailName"].ToString();
            model.WebEmailPass = dr["WebEmailPass"].ToString();
            model.RegPersonalContent = dr["RegPersonalContent"].ToString();
            model.RegCompanyContent = dr["RegCompanyContent"].ToString();
            model.GetPassContent = dr["GetPassContent"].ToString();
            model.AppInterviewContent = dr["AppInterviewContent"].ToString();
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static MEmailConfig GetModel()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 Id,WebEmailServer,WebEmailName,WebEmailPass,RegPersonalContent,RegCompanyContent,GetPassContent,AppInterviewContent from zp_EmailConfig ");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)};
            // The record is fixed at Id 1; no other row of zp_EmailConfig is read by this method.
            parameters[0].Value = 1;

            DataSet ds = SqlHelper.Query(strSql.ToString(), parameters);
            // Returns null when no row with Id 1 exists, so callers must check before using the
            // model; top 1 keeps at most one row either way.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return GetDataRow(ds.Tables[0].Rows[0]);
            }
            else
                return null;
        }


        #endregion  ExtensionMethod
    }
}
