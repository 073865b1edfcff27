/*
 * Reads and writes rows of the zp_ZhaoPinHui table and turns each row into an Mzp_ZhaoPinHui
 * model. Every read method ends in Get(DataRow), which parses the nullable columns and fills the
 * model's Type text through a Dzp_Kinds lookup. The list methods run through a SqlDataAdapter on
 * the connection string stored when the object is built. The paged list calls the
 * proc_DataPagination procedure, and single-row reads and all writes go through SqlHelper. Most
 * lists put the newest z_Date first, but GetTopList puts the oldest first and GetHotList sorts by
 * view count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using Job.DBUtility;
using zp_Model;

namespace zp_Dao
{
    public class Dzp_ZhaoPinHui
    {
        /// <summary>
        /// The list methods overwrite this one field with their query text, so it only holds the
        /// last query built on this instance.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Read once when the object is built and used by every SqlDataAdapter here; the paged
        /// query asks GetConnectionStringDao for a new string instead.
        /// </summary>
        string con = GetConnectionStringDao.GetConn();
        public Dzp_ZhaoPinHui()
        { }

        /// <summary>
        /// 构造Mzp_ZhaoPinHui实体
        /// </summary>
        public Mzp_ZhaoPinHui Get(DataRow dr)
        {
            // The row must contain every column read below, or the indexer throws; G_ID must be
            // valid Guid text, or the Guid constructor throws.
            Mzp_ZhaoPinHui model = new Mzp_ZhaoPinHui();
            model.G_ID = new Guid(dr["G_ID"].ToString());
            model.Title = dr["Title"].ToString();
            // A NULL column turns into "" through ToString, so NULL leaves the property at its
            // default; text that does not parse makes DateTime.Parse throw.
            if (dr["z_Date"].ToString() != "")
            {
                model.z_Date = DateTime.Parse(dr["z_Date"].ToString());
            }
            model.z_Address = dr["z_Address"].ToString();
            model.z_Bus = dr["z_Bus"].ToString();
            model.z_Content = dr["z_Content"].ToString();
            model.z_Img = dr["z_Img"].ToString();
            // The int columns below follow the same rule: NULL is skipped, and anything else must
            // be integer text for int.Parse.
            if (dr["z_IsTop"].ToString() != "")
            {
                model.z_IsTop = int.Parse(dr["z_IsTop"].ToString());
            }
            if (dr["z_Count"].ToString() != "")
            {
                model.z_Count = int.Parse(dr["z_Count"].ToString());
            }

            if (dr["zp_Type"].ToString() != "")
            {
                model.zp_Type = int.Parse(dr["zp_Type"].ToString());
            }
            if (dr["Zp_IsFlash"].ToString() != "")
            {
                model.Zp_IsFlash = int.Parse(dr["Zp_IsFlash"].ToString());
            }
            // A new Dzp_Kinds is made and queried for each row, so a list of N rows does N kind
            // lookups.
            Dzp_Kinds bll1 = new Dzp_Kinds();
            // When zp_Type was NULL in the row, or no kind matches it, Type is left empty.
            Mzp_Kinds model1 = model.zp_Type.HasValue ? bll1.Get(model.zp_Type.Value) : null;
            model.Type = (model1 == null || string.IsNullOrEmpty(model1.KindName.ToString())) ? "" : model1.KindName;
            return model;
        }

        /// <summary>
        /// 构造Mzp_ZhaoPinHui实体
        /// </summary>
        public Mzp_ZhaoPinHui Get(string id)
        {
            // Returns null for text that is not a Guid, and no query runs in that case.
            Guid gid;
            if (!Guid.TryParse(id, out gid))
            {
                return null;
            }
            StringBuilder strSql = new StringBuilder();
            // Only the parsed Guid is formatted into the SQL, so just its hex digits and dashes
            // reach the query text.
            strSql.AppendFormat("select * from zp_ZhaoPinHui where G_ID='{0}' ", gid);
            DataTable dt = SqlHelper.Query(strSql.ToString()).Tables[0];
            // Only the first row is used, and null is returned when no row matches.
            if (dt.Rows.Count > 0)
            {
                return Get(dt.Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// 获取Mzp_ZhaoPinHui实体集合
        /// </summary>
        public List<Mzp_ZhaoPinHui> GetList()
        {
            // Returns every row, newest z_Date first.
            sql = "select * from zp_ZhaoPinHui order by z_Date desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            // Fill opens and closes its own connection, so nothing here has to manage the
            // connection.
            sda.Fill(ds);
            sda.Dispose();
            List<Mzp_ZhaoPinHui> list = new List<Mzp_ZhaoPinHui>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }

        /// <summary>
        /// 获取前几条Mzp_ZhaoPinHui实体集合
        /// </summary>
        /// <param name="top">前几条</param>
        public List<Mzp_ZhaoPinHui> GetList(int top)
        {
            // top is put into the text as an integer; for example, top=5 gives "select top 5 *
            // from zp_ZhaoPinHui order by z_Date desc", and top=0 gives an empty list.
            sql = "select top " + top + " * from zp_ZhaoPinHui order by z_Date desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            List<Mzp_ZhaoPinHui> list = new List<Mzp_ZhaoPinHui>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }

        /// <summary>
        /// 分页查看招聘会
        /// </summary>
        public List<Mzp_ZhaoPinHui> GetList(string tyid, string pageStar, string pageSize, out int totalCount)
        {
            int typeId;
            // If tyid is not integer text, typeId stays 0, so the filter becomes zp_Type=0 rather
            // than an error.
            int.TryParse(tyid, out typeId);
            IDataParameter[] parameters = new IDataParameter[] { 
                  new SqlParameter("@strFields",SqlDbType.VarChar),
                  new SqlParameter("@strTableName",SqlDbType.VarChar),
                  new SqlParameter("@strWhere",SqlDbType.VarChar),
                  new SqlParameter("@strOrderBy",SqlDbType.VarChar),
                  new SqlParameter("@PageSize",SqlDbType.Int),
                  new SqlParameter("@CurrentPage",SqlDbType.Int),
                  new SqlParameter("@PageCount",SqlDbType.Int),
                  new SqlParameter("@RecordCount",SqlDbType.Int)
            };
            //输入参数
            parameters[0].Value = " * ";
            parameters[1].Value = "zp_ZhaoPinHui";
            // Built only from the parsed int, so this clause holds digits and nothing else; for
            // example, tyid "3" gives " zp_Type=3 ".
            parameters[2].Value = " zp_Type=" + typeId + " ";
            parameters[3].Value = " z_Date desc";
            // pageSize and pageStar are strings sent into Int parameters, so they must hold
            // integer text by the time the command runs.
            parameters[4].Value = pageSize;
            parameters[5].Value = pageStar;
            // PageCount keeps its default input direction, so its value is never read back; only
            // RecordCount is marked as output.
            parameters[6].Value = 0;
            parameters[7].Value = 0;
            //输出参数
            parameters[7].Direction = ParameterDirection.Output;

            DataSet ds = SqlHelper.RunProcedure("proc_DataPagination", GetConnectionStringDao.GetConn(), parameters);
            // The output value is read only after RunProcedure returns, and it fills totalCount.
            totalCount = int.Parse(parameters[7].Value.ToString());
            List<Mzp_ZhaoPinHui> list = new List<Mzp_ZhaoPinHui>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }



        /// <summary>
        /// 获取指定招聘会类型的招聘会集合
        /// </summary>
        public List<Mzp_ZhaoPinHui> GetList(string tyid, int top)
        {
            int typeId;
            // As in the paged list, text that is not an integer gives type 0.
            int.TryParse(tyid, out typeId);
            // For tyid "3" and top 5 this builds "select top 5 * from zp_ZhaoPinHui where
            // zp_Type=3 order by z_Date desc".
            sql = "select top " + top + " * from zp_ZhaoPinHui where zp_Type=" + typeId + " order by z_Date desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            List<Mzp_ZhaoPinHui> list = new List<Mzp_ZhaoPinHui>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }



        /// <summary>
        /// 获取前几个带falsh标识的招聘会
        /// </summary>
        /// <param name="top">前top个</param>
        public List<Mzp_ZhaoPinHui> GetFlashList(int top)
        {

            // Only rows with Zp_IsFlash exactly 1 are kept; NULL and other values are left out.
            sql = "select top " + top + " * from zp_ZhaoPinHui where Zp_IsFlash=1 order by z_Date desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();

            List<Mzp_ZhaoPinHui> list = new List<Mzp_ZhaoPinHui>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }

        /// <summary>
        /// 获取招聘会头条集合
        /// </summary>
        public List<Mzp_ZhaoPinHui> GetTopList(int top)
        {
            // This list has no desc, so the oldest z_Date comes first, unlike the other lists.
            sql = "select top " + top + " * from zp_ZhaoPinHui where z_IsTop=1 order by z_Date";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            List<Mzp_ZhaoPinHui> list = new List<Mzp_ZhaoPinHui>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }

        /// <summary>
        /// 首页Flash需要的含有图片的招聘会集合
        /// </summary>
        public List<Mzp_ZhaoPinHui> GetRollList(int top)
        {
            // z_Img<>'' leaves out rows with an empty image and also rows where it is NULL,
            // because a comparison with NULL is never true.
            sql = "select top " + top + " * from zp_ZhaoPinHui where z_Img<>'' order by z_Date desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            List<Mzp_ZhaoPinHui> list = new List<Mzp_ZhaoPinHui>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }

        /// <summary>
        /// 添加招聘会
        /// </summary>
        public int Add(Mzp_ZhaoPinHui model)
        {
            // G_ID is not in the column list, so the new row's G_ID comes from the table and not
            // from the model.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zp_ZhaoPinHui(");
            strSql.Append("Title,z_Date,z_Address,z_Bus,z_Content,z_Img,z_IsTop,z_Count,zp_Type,Zp_IsFlash)");
            strSql.Append(" values (");
            strSql.Append("@Title,@z_Date,@z_Address,@z_Bus,@z_Content,@z_Img,@z_IsTop,@z_Count,@zp_Type,@Zp_IsFlash)");
            SqlParameter[] parameters = {
                    new SqlParameter("@Title", SqlDbType.VarChar,300),
                    new SqlParameter("@z_Date", SqlDbType.DateTime),
                    new SqlParameter("@z_Address", SqlDbType.VarChar,500),
                    new SqlParameter("@z_Bus", SqlDbType.VarChar,1000),
                    new SqlParameter("@z_Content", SqlDbType.Text),
                    new SqlParameter("@z_Img", SqlDbType.VarChar,100),
                    new SqlParameter("@z_IsTop", SqlDbType.Int,4),
                    new SqlParameter("@z_Count", SqlDbType.Int,4),
                    new SqlParameter("@zp_Type", SqlDbType.Int,4),
                    new SqlParameter("@Zp_IsFlash", SqlDbType.Int,4)};
            // The order of values here must match the parameter array above, index by index.
            parameters[0].Value = model.Title;
            parameters[1].Value = model.z_Date;
            parameters[2].Value = model.z_Address;
            parameters[3].Value = model.z_Bus;
            parameters[4].Value = model.z_Content;
            parameters[5].Value = model.z_Img;
            parameters[6].Value = model.z_IsTop;
            parameters[7].Value = model.z_Count;
            parameters[8].Value = model.zp_Type;
            parameters[9].Value = model.Zp_IsFlash;


            // Whatever SqlHelper.ExecuteSql returns is passed back to the caller unchanged.
            int returnValue =SqlHelper.ExecuteSql(strSql.ToString(), parameters);
            return returnValue;
        }


        /// <summary>
        /// 修改招聘会
        /// </summary>
        public void Update(Mzp_ZhaoPinHui model)
        {

            // All ten data columns are overwritten, z_Count included, so a model loaded earlier
            // will put back its old view count.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zp_ZhaoPinHui set ");
            strSql.Append("Title=@Title,");
            strSql.Append("z_Date=@z_Date,");
            strSql.Append("z_Address=@z_Address,");
            strSql.Append("z_Bus=@z_Bus,");
            strSql.Append("z_Content=@z_Content,");
            strSql.Append("z_Img=@z_Img,");
            strSql.Append("z_IsTop=@z_IsTop,");
            strSql.Append("z_Count=@z_Count,");
            strSql.Append("zp_Type=@zp_Type,");
            strSql.Append("Zp_IsFlash=@Zp_IsFlash");
            strSql.Append(" where G_ID=@G_ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@G_ID", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@Title", SqlDbType.VarChar,300),
					new SqlParameter("@z_Date", SqlDbType.DateTime),
					new SqlParameter("@z_Address", SqlDbType.VarChar,500),
					new SqlParameter("@z_Bus", SqlDbType.VarChar,1000),
					new SqlParameter("@z_Content", SqlDbType.Text),
					new SqlParameter("@z_Img", SqlDbType.VarChar,100),
					new SqlParameter("@z_IsTop", SqlDbType.Int,4),
					new SqlParameter("@z_Count", SqlDbType.Int,4),
					new SqlParameter("@zp_Type", SqlDbType.Int,4),
					new SqlParameter("@Zp_IsFlash", SqlDbType.Int,4)};
            // Here G_ID takes index 0, so every other index is one higher than in Add.
            parameters[0].Value = model.G_ID;
            parameters[1].Value = model.Title;
            parameters[2].Value = model.z_Date;
            parameters[3].Value = model.z_Address;
            parameters[4].Value = model.z_Bus;
            parameters[5].Value = model.z_Content;
            parameters[6].Value = model.z_Img;
            parameters[7].Value = model.z_IsTop;
            parameters[8].Value = model.z_Count;
            parameters[9].Value = model.zp_Type;
            parameters[10].Value = model.Zp_IsFlash;

            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        //修改浏览量
        public void Update(string guid)
        {
            // The increment runs in a single statement on the server; a NULL z_Count stays NULL,
            // because NULL+1 is NULL.
            string strSql = "update zp_ZhaoPinHui set z_Count=z_Count+1 where G_ID=@G_ID";
            // guid is sent as a string, and SQL Server converts it to the G_ID type; text that is
            // not a Guid fails when the command runs.
            SqlParameter[] parameters = { new SqlParameter("@G_ID", guid) };
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除招聘会
        /// </summary>
        public void Delete(string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from  zp_ZhaoPinHui  where G_ID=@G_ID");
            // Deletes at most the one row with that G_ID; an id that matches nothing removes
            // nothing.
            SqlParameter[] parameters = { new SqlParameter("@G_ID", id) };
            SqlHelper.ExecuteSql(strSql.ToString(), parameters);
        }


        //查看热门招聘会
        public List<Mzp_ZhaoPinHui> GetHotList(int top)
        {
            // Sorts by z_Count, which Update(string) raises by one, so the most-viewed rows come
            // first.
            sql = "select top " + top + " * from zp_ZhaoPinHui order by z_Count desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            List<Mzp_ZhaoPinHui> list = new List<Mzp_ZhaoPinHui>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
    }
}
