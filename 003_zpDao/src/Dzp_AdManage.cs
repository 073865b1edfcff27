/*
 * Reads and writes rows of the zp_AdManage table and turns them into Mzp_AdManage objects. Each
 * read that returns model objects maps its rows through Get(DataRow). That method parses ID,
 * AdDate, AdStatus and AdType only when their text is non-empty, then calls Dzp_AdType.Get for the
 * type name whenever AdType has a value. GetList() instead returns the raw DataSet with no type
 * name. Add and the model-based Update send the same nine data columns as typed parameters, while
 * Update(string, string) changes only AdStatus. Get() fills its own adapter from the con string;
 * every other query goes through SqlHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
using Job.DBUtility;

namespace zp_Dao
{
    /// <summary>
    /// 数据访问类:zp_AdManage
    /// </summary>
    public class Dzp_AdManage
    {
        /// <summary>
        /// Connection string fetched once per instance. Only Get() uses it, building a
        /// SqlDataAdapter directly instead of calling SqlHelper.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();
        public Dzp_AdManage()
        { }
        #region  BasicMethod



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Mzp_AdManage Get(DataRow dr)
        {
            Mzp_AdManage model = new Mzp_AdManage();
              // A NULL column converts to an empty string, so this check leaves ID unset instead
              // of handing int.Parse an empty string, which it would reject with a
              // FormatException.
              if (dr["ID"].ToString() != "")
                {
                    model.ID = int.Parse(dr["ID"].ToString());
                }
                // Text columns are copied as they are, so a NULL in any of them reaches the model
                // as an empty string rather than null.
                model.AdName = dr["AdName"].ToString();
                model.CustName = dr["CustName"].ToString();
                model.CustPhone = dr["CustPhone"].ToString();
                model.AdHttp = dr["AdHttp"].ToString();
                model.AdImgUrl = dr["AdImgUrl"].ToString();
                if (dr["AdDate"].ToString() != "")
                {
                    model.AdDate = DateTime.Parse(dr["AdDate"].ToString());
                }
                if (dr["AdStatus"].ToString() != "")
                {
                    model.AdStatus = int.Parse(dr["AdStatus"].ToString());
                }
                if (dr["AdType"].ToString() != "")
                {
                    model.AdType = int.Parse(dr["AdType"].ToString());
                }

                // The type name costs one Dzp_AdType.Get call per mapped row. With AdType unset no
                // call is made, and AdTypeName becomes an empty string, as it also does when that
                // call returns null.
                Dzp_AdType dzp = new Dzp_AdType();
                Mzp_AdType mzp = model.AdType.HasValue ? dzp.Get(model.AdType.Value) : null;
                model.AdTypeName = mzp == null ? "" : mzp.AdTypeName;
                model.Adremark = dr["Adremark"].ToString();     
            return model;


        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Mzp_AdManage Get(int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select * from zp_AdManage where ID={0}", id);
            DataTable dt = SqlHelper.Query(strSql.ToString()).Tables[0];
            // Null means no row has this ID, so callers must check before using the result. When
            // rows come back, only the first is mapped.
            if (dt.Rows.Count > 0)
            {
                return Get(dt.Rows[0]);
            }
            else
                return null;
        }

        #endregion  BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// Overwrites all nine data columns of the row whose ID equals model.ID in one statement. A
        /// caller changing one field must therefore load the others first, for example through
        /// Get(int), or they are replaced by whatever the model holds.
        /// </summary>
        public void Update(Mzp_AdManage model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_AdManage set ");
            strSql.Append("AdName=@AdName,");
            strSql.Append("CustName=@CustName,");
            strSql.Append("CustPhone=@CustPhone,");
            strSql.Append("AdHttp=@AdHttp,");
            strSql.Append("AdImgUrl=@AdImgUrl,");
            strSql.Append("AdDate=@AdDate,");
            strSql.Append("AdStatus=@AdStatus,");
            strSql.Append("AdType=@AdType,");
            strSql.Append("Adremark=@Adremark");
            strSql.Append(" where ID=@ID ");
            // The Value assignments below address this array by position, so its order must stay
            // ID first and then the SET columns in order. The VarChar sizes match the lengths
            // declared here.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@AdName", SqlDbType.VarChar,200),
					new SqlParameter("@CustName", SqlDbType.VarChar,200),
					new SqlParameter("@CustPhone", SqlDbType.VarChar,500),
					new SqlParameter("@AdHttp", SqlDbType.VarChar,200),
					new SqlParameter("@AdImgUrl", SqlDbType.VarChar,200),
					new SqlParameter("@AdDate", SqlDbType.DateTime),
					new SqlParameter("@AdStatus", SqlDbType.Int,4),
					new SqlParameter("@AdType", SqlDbType.Int,4),
					new SqlParameter("@Adremark", SqlDbType.VarChar,1000)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.AdName;
            parameters[2].Value = model.CustName;
            parameters[3].Value = model.CustPhone;
            parameters[4].Value = model.AdHttp;
            parameters[5].Value = model.AdImgUrl;
            // A null AdDate, AdStatus or AdType is sent as DBNull.Value.
            parameters[6].Value = (object)model.AdDate ?? DBNull.Value;
            parameters[7].Value = (object)model.AdStatus ?? DBNull.Value;
            parameters[8].Value = (object)model.AdType ?? DBNull.Value;
            parameters[9].Value = model.Adremark;

            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Changes only AdStatus. Both values go in as strings, so SqlParameter infers a text type
        /// and the server converts them for the int columns; a non-numeric status or id makes the
        /// statement fail.
        /// </summary>
        public void Update(string id, string status)
        {
            string strslq = "update zp_AdManage set AdStatus=@AdStatus where ID=@ID";
            SqlParameter[] parameters = {
					new SqlParameter("@AdStatus", status),
					new SqlParameter("@ID", id)};
            SqlHelper.ExecuteSql(strslq, parameters);

        }

        /// <summary>
        /// Loads every ad with the highest ID first and maps each row through Get(DataRow). Fill
        /// opens and closes the connection itself, and an empty table yields an empty list.
        /// </summary>
        public List<Mzp_AdManage> Get()
        {
            string slq="select * from zp_AdManage order by ID DESC";
            SqlDataAdapter adapter = new SqlDataAdapter(slq, con);
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            adapter.Dispose();
            List<Mzp_AdManage> list = new List<zp_Model.Mzp_AdManage>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList()
        {
            // Returns rows unmapped and with no ORDER BY, so their order is unspecified and there
            // is no AdTypeName column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,AdName,CustName,CustPhone,AdHttp,AdImgUrl,AdDate,AdStatus,AdType,Adremark ");
            strSql.Append(" FROM zp_AdManage ");


            return SqlHelper.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Mzp_AdManage> GetList(string key,string tyid)
        {
            StringBuilder strSql = new StringBuilder();
            // This column list has to contain every column Get(DataRow) reads; a missing one makes
            // the row indexer throw during mapping.
            strSql.Append("select ID,AdName,CustName,CustPhone,AdHttp,AdImgUrl,AdDate,AdStatus,AdType,Adremark ");
            strSql.Append(" FROM zp_AdManage  where AdType=@AdType and AdName like '%'+@key+'%'");
            // A null key is sent as an empty string, turning the pattern into '%%', which matches
            // every non-NULL AdName of that type. For example, key "job" with tyid "3" returns
            // type-3 ads whose name contains "job". Any % or _ in key keeps its LIKE meaning.
            SqlParameter[] parameters = {
					new SqlParameter("@AdType", tyid),
					new SqlParameter("@key", key ?? "")};
           DataSet ds= SqlHelper.Query(strSql.ToString(), parameters);
           List<Mzp_AdManage> list = new List<Mzp_AdManage>();
           foreach (DataRow dr in ds.Tables[0].Rows)
           {
               list.Add(Get(dr));
           }
           return list;
        }

        #endregion  ExtensionMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Mzp_AdManage model)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zp_AdManage(");
            strSql.Append("AdName,CustName,CustPhone,AdHttp,AdImgUrl,AdDate,AdStatus,AdType,Adremark)");
            strSql.Append(" values (");
            strSql.Append("@AdName,@CustName,@CustPhone,@AdHttp,@AdImgUrl,@AdDate,@AdStatus,@AdType,@Adremark)");
            // @@IDENTITY is selected in the same batch, so the new ID comes back as the single
            // cell of the first result table.
            strSql.Append(";select @@IDENTITY");
            // There is no @ID parameter because the table assigns the ID. Indexes here are one
            // lower than in Update.
            SqlParameter[] parameters = {
					new SqlParameter("@AdName", SqlDbType.VarChar,200),
					new SqlParameter("@CustName", SqlDbType.VarChar,200),
					new SqlParameter("@CustPhone", SqlDbType.VarChar,500),
					new SqlParameter("@AdHttp", SqlDbType.VarChar,200),
					new SqlParameter("@AdImgUrl", SqlDbType.VarChar,200),
					new SqlParameter("@AdDate", SqlDbType.DateTime),
					new SqlParameter("@AdStatus", SqlDbType.Int,4),
					new SqlParameter("@AdType", SqlDbType.Int,4),
					new SqlParameter("@Adremark", SqlDbType.VarChar,1000)};

            parameters[0].Value = model.AdName;
            parameters[1].Value = model.CustName;
            parameters[2].Value = model.CustPhone;
            parameters[3].Value = model.AdHttp;
            parameters[4].Value = model.AdImgUrl;
            parameters[5].Value = (object)model.AdDate ?? DBNull.Value;
            parameters[6].Value = (object)model.AdStatus ?? DBNull.Value;
            parameters[7].Value = (object)model.AdType ?? DBNull.Value;
            parameters[8].Value = model.Adremark;

            DataTable dt = SqlHelper.Query(strSql.ToString(), parameters).Tables[0];
            // The identity arrives as a decimal and is converted through its text: 57 becomes "57"
            // and then 57. The method returns 0 only when the batch returns no row.
            if (dt.Rows.Count == 0)
                return 0;
            else
                return Convert.ToInt32(dt.Rows[0][0].ToString());
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {

            StringBuilder strSql = new StringBuilder();
            // The id is written inside quotes, so the server compares ID with a string literal
            // such as '42' and converts it. An ID that matches nothing deletes nothing.
            strSql.AppendFormat("delete from  zp_AdManage  where ID='{0}'",id);
            SqlHelper.ExecuteSql(strSql.ToString());
        }


    }
}
