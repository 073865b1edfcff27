/*
 * Reads and writes zp_Info rows as Mzp_Info objects. Every read path (SqlHelper, a SqlDataAdapter,
 * or the proc_DataPagination stored procedure) ends in Get(DataRow). That method also looks up the
 * kind name through Dzp_Kinds, so a list of n rows makes n further queries. Lists come newest
 * first by Info_CreateDate, except GetHotList, which orders by Info_Count. Update(string) raises
 * that counter; the other writes take a whole model.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using Job.Common;
using Job.DBUtility;
using zp_Model;

namespace zp_Dao
{
	/// <summary>
	/// Dzp_Info:添加自定义方法
	/// </summary>
	public class Dzp_Info
	{
        
        /// <summary>
        /// Query text shared by the list methods; each one overwrites it before use.
        /// </summary>
        string sql = "";
        string con = GetConnectionStringDao.GetConn();
        public Dzp_Info()
		{}
        //获取实体
        public Mzp_Info Get(DataRow dr)
        {
            Mzp_Info infos = new Mzp_Info();
            // The Guid constructor throws if the column text is not a GUID.
            infos.GuID = new Guid(dr["GuID"].ToString());
            infos.Info_Title = dr["Info_Title"].ToString();
            infos.Info_Body = dr["Info_Body"].ToString();
            infos.Info_Type = dr["Info_Type"].ToString();
            infos.Info_People = dr["Info_People"].ToString();
            // A NULL date reads as empty text, so the property keeps its initial value instead of
            // failing in DateTime.Parse.
            if (dr["Info_CreateDate"].ToString()!="")
            {
                infos.Info_CreateDate = DateTime.Parse(dr["Info_CreateDate"].ToString());
            }
            infos.Info_Get = dr["Info_Get"].ToString();
            if (dr["Info_Count"].ToString()!="")
            {
                infos.Info_Count = int.Parse(dr["Info_Count"].ToString());
            }
            infos.Img_Url = dr["Img_Url"].ToString();
            Dzp_Kinds dk1 = new Dzp_Kinds();
                // Info_Type is kept as text but parsed as an int for the kind lookup, so a
                // non-numeric type throws here. An unknown kind id yields null from Get, and Type
                // becomes an empty string.
                Mzp_Kinds k1 = dk1.Get(int.Parse(infos.Info_Type));
                infos.Type= k1==null?"" :k1.KindName;
            return infos;
        }
        //根据ID获取对象
        public Mzp_Info Get(string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from zp_Info where GuID=@GuID ");
            // The id goes as a string parameter and the server converts it when comparing with
            // GuID.
            SqlParameter[] parameters = { new SqlParameter("@GuID", id) };
            DataTable dt = SqlHelper.Query(strSql.ToString(), parameters).Tables[0];
            // Only the first matching row is used; no match returns null.
            if (dt.Rows.Count>0)
            {
                return Get(dt.Rows[0]);
            }
            return null;
        }
        public List<Mzp_Info> GetList()
        {
            sql = "select * from zp_Info order by Info_CreateDate desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();
            List<Mzp_Info> list = new List<Mzp_Info>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
        public List<Mzp_Info> GetList(int top)
        {
            // The count is an int joined into the text; top 5 gives "select top 5 * from zp_Info
            // order by Info_CreateDate desc".
            sql = "select top " + top + " * from zp_Info order by Info_CreateDate desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();
            List<Mzp_Info> list = new List<Mzp_Info>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
        public List<Mzp_Info> GetList(string tyid, string pageStar, string pageSize, out int totalCount)
        {
            //分页
            IDataParameter[] parameters = 
			{
					new SqlParameter("@strFields", SqlDbType.VarChar),
					new SqlParameter("@strTableName", SqlDbType.VarChar),
					new SqlParameter("@strWhere", SqlDbType.VarChar),
					new SqlParameter("@strOrderBy", SqlDbType.VarChar),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@CurrentPage", SqlDbType.Int),
					new SqlParameter("@PageCount", SqlDbType.Int),
					new SqlParameter("@RecordCount", SqlDbType.Int)
			};
            int typeId;
            // If tyid does not parse, typeId stays 0. For "abc" the filter becomes " Info_Type=0
            // ".
            int.TryParse(tyid, out typeId);
            parameters[0].Value = " * ";
            parameters[1].Value = "zp_Info";
            // The procedure receives the filter as plain text, so only the parsed integer is
            // placed into it.
            parameters[2].Value = " Info_Type=" + typeId + " ";
            parameters[3].Value = " Info_CreateDate desc";
            parameters[4].Value = pageSize;
            parameters[5].Value = pageStar;
            parameters[6].Value = 0; //页总
            parameters[7].Value = 0; //记录总数-输出
            // Only @RecordCount is marked Output, so it is the only value read back after the
            // call. @PageCount goes in as an input of 0.
            parameters[7].Direction = ParameterDirection.Output;
            DataSet ds = SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), parameters);
            // The output value is available only after RunProcedure returns, which is why
            // totalCount is set here.
            totalCount = int.Parse(parameters[7].Value.ToString());
            List<Mzp_Info> list = new List<Mzp_Info>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
        //取最热文章
        public List<Mzp_Info> GetHotList(int top)
        {
            // Info_Count is the counter that Update(string) increments, so the rows viewed most
            // come first.
            sql = "select top " + top + " * from zp_Info order by Info_Count desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();
            List<Mzp_Info> list = new List<Mzp_Info>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
        public List<Mzp_Info> GetList(string tyid,int top)
        {
            // The row count is joined into the text, while the type is sent as the @Info_Type
            // parameter.
            sql = "select top " + top + " * from zp_Info where Info_Type=@Info_Type order by Info_CreateDate desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@Info_Type", tyid);
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.Dispose();
            List<Mzp_Info> list = new List<Mzp_Info>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Mzp_Info model)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zp_Info(");
            strSql.Append("Info_Title,Info_Body,Info_Type,Info_People,Info_CreateDate,Info_Get,Info_Count,Img_Url)");
            strSql.Append(" values (");
            strSql.Append("@Info_Title,@Info_Body,@Info_Type,@Info_People,@Info_CreateDate,@Info_Get,@Info_Count,@Img_Url)");
            SqlParameter[] parameters = {
					new SqlParameter("@Info_Title", SqlDbType.VarChar,1000),
					new SqlParameter("@Info_Body", SqlDbType.Text),
					new SqlParameter("@Info_Type", SqlDbType.VarChar,500),
					new SqlParameter("@Info_People", SqlDbType.VarChar,500),
					new SqlParameter("@Info_CreateDate", SqlDbType.DateTime),
					new SqlParameter("@Info_Get", SqlDbType.VarChar,1000),
					new SqlParameter("@Info_Count", SqlDbType.Int,4),
					new SqlParameter("@Img_Url", SqlDbType.VarChar,2550)};
            parameters[0].Value = model.Info_Title;
            parameters[1].Value = model.Info_Body;
            parameters[2].Value = model.Info_Type;
            parameters[3].Value = model.Info_People;
            // The creation date is taken from the model as given, not set here.
            parameters[4].Value = model.Info_CreateDate;
            parameters[5].Value = model.Info_Get;
            parameters[6].Value = model.Info_Count;
            parameters[7].Value = model.Img_Url;
            int rows = Job.DBUtility.SqlHelper.ExecuteSql(strSql.ToString(),parameters);
            return rows;
		}
         /// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Mzp_Info model)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_Info set ");
            strSql.Append("Info_Title=@Info_Title,");
            strSql.Append("Info_Body=@Info_Body,");
            strSql.Append("Info_Type=@Info_Type,");
            strSql.Append("Info_People=@Info_People,");
            strSql.Append("Info_CreateDate=@Info_CreateDate,");
            strSql.Append("Info_Get=@Info_Get,");
            strSql.Append("Info_Count=@Info_Count,");
            strSql.Append("Img_Url=@Img_Url");
            // All eight columns are overwritten, including Info_Count. The model must therefore
            // carry the current count, or views recorded since it was read are replaced.
            strSql.Append(" where GuID=@GuID ");
            SqlParameter[] parameters = {
					new SqlParameter("@GuID", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Info_Title", SqlDbType.VarChar,1000),
					new SqlParameter("@Info_Body", SqlDbType.Text),
					new SqlParameter("@Info_Type", SqlDbType.VarChar,500),
					new SqlParameter("@Info_People", SqlDbType.VarChar,500),
					new SqlParameter("@Info_CreateDate", SqlDbType.DateTime),
					new SqlParameter("@Info_Get", SqlDbType.VarChar,1000),
					new SqlParameter("@Info_Count", SqlDbType.Int,4),
					new SqlParameter("@Img_Url", SqlDbType.VarChar,2550)};
            parameters[0].Value = model.GuID;
            parameters[1].Value = model.Info_Title;
            parameters[2].Value = model.Info_Body;
            parameters[3].Value = model.Info_Type;
            parameters[4].Value = model.Info_People;
            parameters[5].Value = model.Info_CreateDate;
            parameters[6].Value = model.Info_Get;
            parameters[7].Value = model.Info_Count;
            parameters[8].Value = model.Img_Url;
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
		}
        //增加浏览次数
        public void Update(string guid)
        {
            // The increment happens inside the statement, so concurrent calls each add one without
            // reading the count first.
            string strSql = "update zp_Info set Info_Count=Info_Count+1 where GuID=@GuID";
            SqlParameter[] parameters = { new SqlParameter("@GuID", guid) };
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string id)
		{
			
			StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from  zp_Info  where GuID=@GuID");
            // Removes at most the rows whose GuID equals the given text; a non-matching id deletes
            // nothing.
            SqlParameter[] parameters = { new SqlParameter("@GuID", id) };
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
		}
		

	}
}
