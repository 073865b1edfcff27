/*
 * Provides insert, bulk delete and list queries over the zp_Message table, each method building
 * its SQL text and handing it to SqlHelper. The methods share no state and need no call order. Add
 * and DeleteList pass their values as SqlParameters, while GetList appends the caller's condition
 * text directly as the where clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Job.DBUtility;//Please add references
namespace Job.DAL
{
	/// <summary>
	/// 留言板操作类。
	/// </summary>
	public class Zp_MessageDAL
    {  
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(Job.Model.Zp_MessageModel model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into zp_Message(");
			strSql.Append("Title,Content,UName,UPhone,UEmail,Type)");
			strSql.Append(" values (");
			strSql.Append("@Title,@Content,@UName,@UPhone,@UEmail,@Type)");
			// The trailing select @@IDENTITY makes the batch return the identity value created by
			// the insert, which GetSingle reads as a single scalar.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@Title", SqlDbType.VarChar,100),
					new SqlParameter("@Content", SqlDbType.VarChar,5000),
					new SqlParameter("@UName", SqlDbType.VarChar,50),
					new SqlParameter("@UPhone", SqlDbType.VarChar,50),
					new SqlParameter("@UEmail", SqlDbType.VarChar,100),
					new SqlParameter("@Type", SqlDbType.VarChar,50)};
			parameters[0].Value = model.Title;
			parameters[1].Value = model.Content;
			parameters[2].Value = model.UName;
			parameters[3].Value = model.UPhone;
			parameters[4].Value = model.UEmail;
			parameters[5].Value = model.Type;

			object obj= SqlHelper.GetSingle(strSql.ToString(),parameters);
			// A null scalar yields 0, so callers can treat 0 as "no new ID"; otherwise a returned
			// value such as 42 becomes the int 42.
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist )
        {
            // Each comma-separated entry gets its own parameter, so "3, 7" becomes where ID in
            // (@ID0,@ID1) with values "3" and "7"; entries are trimmed but stay strings, and an
            // empty entry still becomes a parameter.
            string[] ids = IDlist.Split(',');
            List<string> names = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            for (int i = 0; i < ids.Length; i++)
            {
                names.Add("@ID" + i);
                parameters.Add(new SqlParameter("@ID" + i, ids[i].Trim()));
            }
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from zp_Message ");
            strSql.Append(" where ID in (" + string.Join(",", names) + ")  ");
            int rows=SqlHelper.ExecuteSql(strSql.ToString(), parameters.ToArray());
            // Returns true when at least one row was deleted, so a list of nonexistent IDs gives
            // false.
            if (rows > 0)
			{
                return true;
			}
			else
			{
                return false;
            }
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select ID,Title,Content,UName,UPhone,UEmail,Type ");
            strSql.Append(" FROM zp_Message ");
            // A null strWhere throws on Trim; an empty or blank one returns every row.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            return SqlHelper.Query(strSql.ToString());
        }

    }
}
