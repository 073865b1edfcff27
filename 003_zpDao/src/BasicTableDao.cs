/*
 * Reads the small lookup tables (trades, job categories, provinces, cities and similar) into
 * DataSets. Most public methods are one-line wrappers around GetList or GetInfoByID. GetList takes
 * a column list, a table name, a DataTable name and a trailing clause. GetInfoByID takes a column
 * name and a value to match on it. Both build the SQL and fill a new DataSet over the connection
 * string read when the object is created. A few joined, recursive or sorted queries write their
 * SQL in full with their own adapter, and GetCityList goes through SqlHelper.Query and maps rows
 * to MBasicTable.
 */
using System.Collections.Generic;
using Job.DBUtility;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
using Job.Common;
using System.Text;

namespace zp_Dao
{
    /// <summary>
    /// BasicTableDao 基础表操作
    /// </summary>
    public class BasicTableDao
    {
        /// <summary>
        /// Scratch fields that every query method reassigns before use, so nothing from an earlier
        /// call is read by a later one.
        /// </summary>
        string sql = "";
        DataSet ds = null;
        /// <summary>
        /// Every adapter-based method below opens its adapter with this connection string;
        /// GetCityList does not use it.
        /// </summary>
        string con = GetConnectionStringDao.GetConn();

        #region 动态获取列表
        /// <summary>
        /// Returns a DataSet with one DataTable named tbName, holding the selected columns of
        /// TableName after the trailing condition is applied.
        /// </summary>
        public DataSet GetList(string TableZiDuan, string TableName, string tbName, string condition)
        {
            // The fixed "where 1=1" lets condition be empty, null (which concatenates as nothing)
            // or any clause starting with "and" or "order by". For example, GetTrade produces
            // "select trade_ID , trade_Name,ParentID,IsTop from zp_Trade where 1=1 order by sort".
            this.sql = "select " + TableZiDuan + " from " + TableName + " where 1=1 " + condition;
            SqlDataAdapter sjsda = new SqlDataAdapter(sql, con);
            ds = new DataSet();
            sjsda.Fill(ds, tbName);
            sjsda.Dispose();
            return ds;
        }

        /// <summary>
        /// condition1 is a column name used both in the WHERE clause and as the parameter name, and
        /// condition2 is the value compared to it; the result table is named after TableName.
        /// </summary>
        public DataSet GetInfoByID(string TableZiDuan, string TableName, string condition1, string condition2)
        {

            // For GetTradeByTradeID("trade_ID", "5") this becomes "... from zp_Trade where
            // trade_ID=@trade_ID", with @trade_ID bound to "5" below.
            this.sql = "select " + TableZiDuan + " from " + TableName + " where " + condition1 + "=@" + condition1;
            SqlDataAdapter sjsda = new SqlDataAdapter(sql, con);
            // The value is always passed as a string, so SQL Server converts it when the column is
            // numeric.
            sjsda.SelectCommand.Parameters.AddWithValue("@" + condition1, condition2);
            ds = new DataSet();
            sjsda.Fill(ds, TableName);
            sjsda.Dispose();
            return ds;
        }
        #endregion

        #region 行业
        public DataSet GetTrade()
        {
            // The DataTable is named zp_Trade, and its rows are ordered by the sort column.
            return GetList("trade_ID , trade_Name,ParentID,IsTop", "zp_Trade", "zp_Trade", "order by sort");
        }
        public DataSet GetTradeList()
        {
            // Uses a different DataTable name, zp_Trade2, and leaves out the row whose trade_Id is
            // 1.
            return GetList("*", "zp_Trade", "zp_Trade2", " and trade_Id!=1");
        }
        public DataSet GetTradeList(int top, string where)
        {
            // With top = 10 and where = " and IsTop=1", the SQL is "select  top 10 * from zp_Trade
            // where 1=1  and trade_Id!=1  and IsTop=1". The where argument must therefore begin
            // with "and" or "order by", or be empty.
            return GetList(" top " + top + " *", "zp_Trade", "zp_Trade3", " and trade_Id!=1 " + where);
        }
        public DataSet GetTradeByTradeID(string trade_ID, string id)
        {
            return GetInfoByID("trade_ID,trade_Name", "zp_Trade", trade_ID, id);
        }
        #endregion

        #region 职位类别
        public DataSet GetJob()
        {
            return GetList("job_ID , job_Name", "zp_Job", "zp_Job", "");
        }
        public DataSet GetWishJob()
        {
            return GetList("job_ID , job_Name", "zp_Job", "zp_Job2", "and job_ID!=1");
        }
        public DataSet GetJobByJobID(string job_ID, string id)
        {
            return GetInfoByID("job_ID,job_Name", "zp_Job", job_ID, id);
        }
        #endregion

        #region 职位细类
        public DataSet GetJobSort(string job_id)
        {
            // Joins each sort row to its parent job, so only sorts whose job_Id matches the given
            // job_id are returned.
            sql = "select zp_JobSort.sort_ID,zp_JobSort.sort_Name,zp_job.job_id from zp_JobSort, zp_job where zp_JobSort.job_Id=zp_job.job_id and zp_job.job_id=@job_id";
            SqlDataAdapter sjsda = new SqlDataAdapter(sql, con);
            sjsda.SelectCommand.Parameters.AddWithValue("@job_id", job_id);
            ds = new DataSet();
            sjsda.Fill(ds, "zp_JobSort");
            sjsda.Dispose();
            return ds;
        }
        public DataSet GetJobSortBySortID(string sort_ID, string id)
        {
            return GetInfoByID("sort_ID,sort_Name", "zp_JobSort", sort_ID, id);
        }
        #endregion

        #region 职位级别
        public DataSet GetJobLevel()
        {
            return GetList("jl_ID , jl_Name", "zp_JobLevel", "zp_JobLevel", null);
        }
        public DataSet GetJobLevelByJLID(string jl_ID, string id)
        {
            return GetInfoByID("jl_ID , jl_Name", "zp_JobLevel", jl_ID, id);
        }
        #endregion

        #region 工作性质
        public DataSet GeWorkTime()
        {
            return GetList("wt_ID , wt_Name", "zp_WorkTime", "zp_WorkTime", null);
        }
        public DataSet GeWorkTimeByID(string wt_ID, string id)
        {
            return GetInfoByID("wt_ID , wt_Name", "zp_WorkTime", wt_ID, id);
        }
        #endregion

        #region 省
        public DataSet GetProvince()
        {
            // Leaves out province_Code 100000, while GetProvince1 below returns every row.
            return GetList("province_Code , province_Name", "zp_Province", "zp_Province", " and province_Code!=100000");
        }
        public DataSet GetProvince1()
        {
            return GetList("province_Code , province_Name", "zp_Province", "zp_Province", null);
        }
        #endregion 

        #region 市
        public DataSet GetCity(string province_Code)
        {
            sql = "select city_Code , city_Name from zp_City where  province_Code=@province_Code";
            SqlDataAdapter sjsda = new SqlDataAdapter(sql, con);
            sjsda.SelectCommand.Parameters.AddWithValue("@province_Code", province_Code);
            ds = new DataSet();
            sjsda.Fill(ds, "zp_City");
            sjsda.Dispose();
            return ds;
        }
        /// <summary>
        /// 获取城市递归
        /// </summary>
        /// <param name="cityid">传城市ID</param>
        /// <returns></returns>
        public DataSet GetCityCTE(string cityid)
        {
            StringBuilder sb = new StringBuilder();
            // This is the anchor of a recursive CTE: it selects the city with the given ID. The
            // union part then repeatedly adds rows whose ParentID matches a row already found. For
            // example, if city 3 has children 7 and 8, and 7 has child 12, the result is 3, 7, 8
            // and 12.
            sb.Append(@"with ColumnCTE as (select city_ID,city_Name,ParentID  from zp_City where city_ID =@city_ID");
            sb.Append(" union all ");
            sb.Append(" select tt.city_ID,tt.city_Name,tt.ParentID from zp_City tt join ColumnCTE cte on tt.ParentID = cte.city_ID) select * from ColumnCTE");
            SqlDataAdapter sjsda = new SqlDataAdapter(sb.ToString(), con);
            sjsda.SelectCommand.Parameters.AddWithValue("@city_ID", cityid);
            DataSet cteds = new DataSet();
            // Filled without a table name, so the single DataTable gets the default name "Table";
            // a local DataSet is used instead of the ds field.
            sjsda.Fill(cteds);
            sjsda.Dispose();
            return cteds;
        }
        public DataSet GetCityChild(string parentID)
        {
            // Skips the row whose name is the literal shown and lists rows with higher IsDefault
            // first.
            sql = "select city_ID,city_Code,city_Name,ParentID from zp_City where  ParentID=@ParentID and city_Name!='请选择' order by IsDefault desc";
            SqlDataAdapter sjsda = new SqlDataAdapter(sql, con);
            sjsda.SelectCommand.Parameters.AddWithValue("@ParentID", parentID);
            ds = new DataSet();
            sjsda.Fill(ds, "zp_City");
            sjsda.Dispose();
            return ds;
        }
        public List<MBasicTable> GetCityList()
        {
            sql = "select city_ID,city_Name from zp_City  order by IsDefault desc";
            // Runs through SqlHelper.Query rather than the con field; the first table of the
            // result holds every city, ordered by IsDefault descending.
            DataSet Tempds=  SqlHelper.Query(sql);
            List<MBasicTable> list = new List<MBasicTable>();
            foreach (DataRow dr in Tempds.Tables[0].Rows)
            {
                // Each row becomes an MBasicTable whose ID is converted by ConvertHelper.ToInt32
                // and whose Name is the city name as text.
                list.Add(new MBasicTable()
                {
                   ID = ConvertHelper.ToInt32(dr["city_ID"]),
                   Name =dr["city_Name"].ToString()
                });
            }
            return list;
        }
        #endregion

        #region 岛岗
        public DataSet GetDaoGang()
        {
            return GetList("dg_ID,dg_DaoGang", "zp_DaoGang", "zp_DaoGang", null);
        }
        public DataSet GetDaoGangByID(string dg_ID, string id)
        {
            return GetInfoByID("dg_ID,dg_DaoGang", "zp_DaoGang", dg_ID, id);
        }
        #endregion

        #region 职位性质
        public DataSet GetJobNature()
        {
            return GetList("jn_ID , jn_Name", "zp_JobNature", "zp_JobNature", null);
        }
        public DataSet GetJobNatureByID(string jn_ID, string id)
        {
            return GetInfoByID("jn_ID , jn_Name", "zp_JobNature", jn_ID, id);
        }
        #endregion

        #region 专业
        public DataSet GetProfessional()
        {
            return GetList("pro_ID , pro_Name", "zp_Professional", "zp_Professional", null);
        }
        #endregion

        #region 学历程度
        public DataSet GetQualification()
        {
            return GetList("qua_ID , qua_Name", "zp_Qualification", "zp_Qualification", null);
        }
        #endregion

        #region 掌握语言
        public DataSet GetLanguage()
        {
            return GetList("lan_ID , lan_Name", "zp_Language", "zp_Language", null);
        }
        #endregion

        #region 双语程度
        public DataSet GetLanguageQualification()
        {
            return GetList("lq_ID , lq_Name", "zp_LanguageQualification", "zp_LanguageQualification", null);
        }
        #endregion

        #region 企业性质
        public DataSet GetCompanyPorperty()
        {
            return GetList("pro_ID , pro_Name", "zp_CompanyPorperty", "zp_CompanyPorperty", null);
        }
        public DataSet GetCompanyPorperty(string proid)
        {
            // Here the column name is the literal "pro_ID", so the call matches pro_ID against
            // proid.
            return GetInfoByID("pro_ID , pro_Name", "zp_CompanyPorperty", "pro_ID", proid);
        }
        #endregion

        #region 企业规模
        public DataSet GetCompanySize()
        {
            return GetList("size_ID , size_Name", "zp_CompanySize", "zp_CompanySize", null);
        }
        #endregion

        #region 工资
        public DataSet GetJobMoney()
        {
            return GetList("money_ID,money_Name", "zp_JobMoney", "zp_JobMoney", null);
        }
        #endregion

        #region 工作经验
        public DataSet GetJobExperience()
        {
            return GetList("exp_ID,exp_Name", "zp_JobExperience", "zp_JobExperience", null);
        }
        #endregion

        public DataSet GetHotTrade()
        {
            // Lists all trades, the most counted first, by trade_Count in descending order.
            sql = "select trade_ID,trade_Name,trade_Count from zp_Trade order by trade_Count desc";
            SqlDataAdapter sjsda = new SqlDataAdapter(sql, con);
            DataSet sjds = new DataSet();
            sjsda.Fill(sjds, "zp_Trade");
            sjsda.Dispose();
            return sjds;
        }

         public DataSet GetEmailType()
        {
            // Lists every email type except the one whose et_ID is 1.
            sql = "select et_ID,et_Name from zp_EmailType where et_ID!=1";
            SqlDataAdapter sjsda = new SqlDataAdapter(sql, con);
            DataSet sjds = new DataSet();
            sjsda.Fill(sjds, "zp_EmailType");
            sjsda.Dispose();
            return sjds;
        }
    }
}
