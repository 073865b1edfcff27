/*
 * Reads and saves the site settings kept in zp_Config, treated as a single row with ID 1. Get()
 * loads that row and hands it to Get(DataRow), which copies text columns directly and parses
 * numeric ones only when their text is not empty, so NULL numbers leave the model's defaults.
 * Update writes every settable column back for the model's ID in one statement, with its
 * parameters filled by array position, so the model passed in has to carry the current values of
 * the settings it does not mean to change.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Job.DBUtility;
namespace zp_Dao
{
    /// <summary>
    /// 数据访问类:Dzp_Config
    /// </summary>
    public partial class Dzp_Config
    {
        public Dzp_Config()
        { }
        /// <summary>
        /// A DBNull cell becomes an empty string through ToString, which is why each optional
        /// number is checked for emptiness before int.Parse; ID, like those numbers, keeps the
        /// model's default when empty, but a non-empty, non-numeric value still throws
        /// FormatException.
        /// </summary>
        public zp_Model.Mzp_Config Get(DataRow dr)
        {
            zp_Model.Mzp_Config model = new zp_Model.Mzp_Config();
            if (dr["ID"].ToString() != "")
            {
                model.ID = int.Parse(dr["ID"].ToString());
            }
            model.WebTitle = dr["WebTitle"].ToString();
            model.WebHttp = dr["WebHttp"].ToString();
            model.WebLogo = dr["WebLogo"].ToString();
            model.WebKeys = dr["WebKeys"].ToString();
            model.WebDescription = dr["WebDescription"].ToString();
            model.WebContent = dr["WebContent"].ToString();
            model.WebPhone = dr["WebPhone"].ToString();
            model.WebQQ = dr["WebQQ"].ToString();
            // WebHYView alone goes through ConvertHelper.ToInt32, which receives the raw cell
            // value rather than its text.
            model.WebHYView = Job.Common.ConvertHelper.ToInt32(dr["WebHYView"]);
            if (dr["WebNComzp"].ToString() != "")
            {
                model.WebNComzp = int.Parse(dr["WebNComzp"].ToString());
            }
            if (dr["WebTopCom"].ToString() != "")
            {
                model.WebTopCom = int.Parse(dr["WebTopCom"].ToString());
            }
            if (dr["WebTIsTop"].ToString() != "")
            {
                model.WebTIsTop = int.Parse(dr["WebTIsTop"].ToString());
            }
            model.WebNoRegName = dr["WebNoRegName"].ToString();
            model.WebName = dr["WebName"].ToString();
            if (dr["WebCompanyUserRole"].ToString() != "")
            {
                model.WebCompanyUserRole = int.Parse(dr["WebCompanyUserRole"].ToString());
            }
            if (dr["WebIsRegClose"].ToString() != "")
            {
                model.WebIsRegClose = int.Parse(dr["WebIsRegClose"].ToString());
            }
            if (dr["WebIsLogin"].ToString() != "")
            {
                model.WebIsLogin = int.Parse(dr["WebIsLogin"].ToString());
            }
            // WebCompanyDay gets an explicit 0 when empty, whereas the other guarded numbers keep
            // whatever default the model has.
            model.WebCompanyDay = string.IsNullOrEmpty(dr["WebCompanyDay"].ToString()) ? 0 : int.Parse(dr["WebCompanyDay"].ToString());
            model.WebHotKeys = dr["WebHotKeys"].ToString();
            return model;
        }
        #region  BasicMethod
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(zp_Model.Mzp_Config model)
        {
            // Every column in the SET list is overwritten from the model, and the where clause
            // keys on ID, so an ID with no row changes nothing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_Config set ");
            strSql.Append("WebTitle=@WebTitle,");
            strSql.Append("WebHttp=@WebHttp,");
            strSql.Append("WebLogo=@WebLogo,");
            strSql.Append("WebKeys=@WebKeys,");
            strSql.Append("WebDescription=@WebDescription,");
            strSql.Append("WebContent=@WebContent,");
            strSql.Append("WebNComzp=@WebNComzp,");
            strSql.Append("WebTopCom=@WebTopCom,");
            strSql.Append("WebNoRegName=@WebNoRegName,");
            strSql.Append("WebIsRegClose=@WebIsRegClose,");
            strSql.Append("WebCompanyUserRole=@WebCompanyUserRole,");
            strSql.Append("WebIsLogin=@WebIsLogin,");
            strSql.Append("WebCompanyDay=@WebCompanyDay,");
            strSql.Append("WebName=@WebName,");
            strSql.Append("WebTIsTop=@WebTIsTop,");
            strSql.Append("WebQQ=@WebQQ,");
            strSql.Append("WebPhone=@WebPhone,");
            strSql.Append("WebHYView=@WebHYView,");
            strSql.Append("WebHotKeys=@WebHotKeys");
            strSql.Append(" where ID=@ID ");
            // Twenty parameters are created here and filled by index below; @ID comes first in the
            // array though it appears last in the SQL, which works because SqlClient binds
            // parameters by name, and the declared Size bounds what is sent for each text value,
            // such as 4000 characters for WebContent.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@WebTitle", SqlDbType.VarChar,500),
					new SqlParameter("@WebHttp", SqlDbType.VarChar,500),
					new SqlParameter("@WebLogo", SqlDbType.VarChar,500),
					new SqlParameter("@WebKeys", SqlDbType.VarChar,500),
					new SqlParameter("@WebDescription", SqlDbType.VarChar,500),
					new SqlParameter("@WebContent", SqlDbType.VarChar,4000),
					new SqlParameter("@WebNComzp", SqlDbType.Int,4),
					new SqlParameter("@WebTopCom", SqlDbType.Int,4),
					new SqlParameter("@WebNoRegName", SqlDbType.VarChar,1000),
					new SqlParameter("@WebIsRegClose", SqlDbType.Int,4),
					new SqlParameter("@WebCompanyUserRole", SqlDbType.Int,4),
					new SqlParameter("@WebIsLogin", SqlDbType.Int,4),
					new SqlParameter("@WebCompanyDay", SqlDbType.Int,4),
					new SqlParameter("@WebName", SqlDbType.VarChar,100),
					new SqlParameter("@WebTIsTop", SqlDbType.Int,4),
					new SqlParameter("@WebQQ", SqlDbType.VarChar,100),
					new SqlParameter("@WebPhone", SqlDbType.VarChar,100),
					new SqlParameter("@WebHYView", SqlDbType.Int,4),
					new SqlParameter("@WebHotKeys", SqlDbType.VarChar,200)};
            // Each index must point at the parameter of the same name in the array above; adding a
            // column means adding a parameter and keeping every index in step.
            parameters[0].Value = model.ID;
            parameters[1].Value = model.WebTitle;
            parameters[2].Value = model.WebHttp;
            parameters[3].Value = model.WebLogo;
            parameters[4].Value = model.WebKeys;
            parameters[5].Value = model.WebDescription;
            parameters[6].Value = model.WebContent;
            parameters[7].Value = model.WebNComzp;
            parameters[8].Value = model.WebTopCom;
            parameters[9].Value = model.WebNoRegName;
            parameters[10].Value = model.WebIsRegClose;
            parameters[11].Value = model.WebCompanyUserRole;
            parameters[12].Value = model.WebIsLogin;
            parameters[13].Value = model.WebCompanyDay;
            parameters[14].Value = model.WebName;
            parameters[15].Value = model.WebTIsTop;
            parameters[16].Value = model.WebQQ;
            parameters[17].Value = model.WebPhone;
            parameters[18].Value = model.WebHYView;
            parameters[19].Value = model.WebHotKeys;
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Only the row with ID 1 is ever read, and null comes back when it is missing.
        /// </summary>
        public zp_Model.Mzp_Config Get()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select * from zp_Config where ID=1");
            DataTable tab = SqlHelper.Query(strSql.ToString()).Tables[0];
            if (tab.Rows.Count > 0)
            {
                return Get(tab.Rows[0]);
            }
            else
                return null;
        }
        #endregion  BasicMethod
    }
}
