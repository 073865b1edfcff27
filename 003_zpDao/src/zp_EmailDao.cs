/*
 * Manages mail subscriptions and sent-mail history, both kept as comma-separated text in zp_User,
 * plus the zp_Email message table. GetSub finds users whose user_Sub list holds a given
 * subscription, drops those whose user_HasSend list already holds the given email, and returns the
 * rest as a comma-separated id string. Update_HasSend and GetEmail take ids in that same shape,
 * and InList expands the string into one SQL parameter per id. Update_HasSend appends the email to
 * each listed user's history, so a later GetSub call skips those users. The remaining methods
 * insert, list and read zp_Email rows.
 */
namespace zp_Dao
{
    using Job.DBUtility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using zp_Model;

    public class zp_EmailDao
    {
        /// <summary>
        /// Only the adapter-based reads open on this string; the SqlHelper calls do not take it.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();
        /// <summary>
        /// Every method that uses this overwrites it first, so it holds nothing between calls.
        /// </summary>
        private string sql = "";

        /// <summary>
        /// Replaces the whole user_Sub list instead of adding to it; returns true when at least one
        /// user row matched.
        /// </summary>
        public bool Update_Email(string user_ID, string user_Sub)
        {
            this.sql = "update zp_User set user_Sub=@user_Sub where user_ID=@user_ID";
            SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@user_Sub", user_Sub), new SqlParameter("@user_ID", user_ID) };
            return (SqlHelper.ExecuteNonQuery(this.sql, CommandType.Text, commandParameters) > 0);
        }
        public string GetSub(string newsub, string newemail)
        {
            string str = "";
            string s = "";
            // len of a null user_Sub is null and fails the comparison, so users with null or empty
            // lists are skipped.
            this.sql = "select user_ID,user_sub from zp_User where len(user_Sub)>0";
            SqlDataAdapter Da = new SqlDataAdapter(this.sql, this.con);
            DataSet ds = new DataSet();
            Da.Fill(ds, "zp_User");
            Da.Dispose();
            for (int i = 0; i < ds.Tables["zp_User"].Rows.Count; i++)
            {
                string user_Sub = ds.Tables["zp_User"].Rows[i]["user_sub"].ToString();
                char[] separator = new char[] { ',' };
                // Each piece is compared exactly and case-sensitively, so a stored "a, b" yields "
                // b" with its space and does not match "b".
                string[] strArray2 = user_Sub.Split(separator);
                for (int j = 0; j < strArray2.Length; j++)
                {
                    if (newsub.Equals(strArray2[j]))
                    {
                        // Ids gather with a leading comma, e.g. ",3,7", and the Substring below
                        // drops it. A user whose list repeats the subscription is added twice,
                        // which the in clause collapses to one row.
                        s = s + "," + ds.Tables["zp_User"].Rows[i]["user_ID"].ToString();
                    }
                }
            }
            if (s.Length > 0)
            {
                s = s.Substring(1);
                List<SqlParameter> idParameters = new List<SqlParameter>();
                // Each id is sent as its own parameter, @id0, @id1 and so on, built by InList,
                // instead of being pasted into the text.
                string selectCommandText = "select user_ID,user_HasSend from zp_User where user_ID in (" + InList(s, "@id", idParameters) + ")";
                SqlDataAdapter adapter2 = new SqlDataAdapter(selectCommandText, this.con);
                adapter2.SelectCommand.Parameters.AddWithValue("@ss", s);
                adapter2.SelectCommand.Parameters.AddRange(idParameters.ToArray());
                DataSet set2 = new DataSet();
                adapter2.Fill(set2, "zp_User");
                adapter2.Dispose();
                bool flag = false;
                for (int k = 0; k < set2.Tables["zp_User"].Rows.Count; k++)
                {
                    // A null user_HasSend prints as an empty string, which splits into one empty
                    // piece that matches no email, so such a user is kept.
                    string str5 = set2.Tables["zp_User"].Rows[k]["user_HasSend"].ToString();
                    char[] chArray2 = new char[] { ',' };
                    string[] strArray3 = str5.Split(chArray2);
                    for (int m = 0; m < strArray3.Length; m++)
                    {
                        if (newemail.Equals(strArray3[m]))
                        {
                            flag = true;
                            break;
                        }
                    }
                    // A user is kept only when no piece of its history equals newemail; the flag
                    // reset below makes each row start fresh.
                    if (!flag)
                    {
                        str = str + "," + set2.Tables["zp_User"].Rows[k]["user_ID"].ToString();
                    }
                    flag = false;
                }
                if (str.Length > 0)
                {
                    str = str.Substring(1);
                }
            }
            // Returns an empty string when nobody subscribes or everyone was already sent this
            // email; otherwise ids like "3,7".
            return str;
        }
        public bool Update_HasSend(string newemail, string user_ID)
        {
            List<SqlParameter> idParameters = new List<SqlParameter>();
            // Appends ",email" to the stored text, e.g. ",a@x" becomes ",a@x,b@y", which GetSub
            // later splits back into pieces.
            this.sql = "update zp_User set user_HasSend=user_HasSend+@user_HasSend where user_ID in (" + InList(user_ID, "@id", idParameters) + ")";
            SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@user_ID", user_ID), new SqlParameter("@user_HasSend", "," + newemail) };
            // The id parameters and the fixed ones go into one array so the command receives every
            // @id name the text refers to.
            idParameters.AddRange(commandParameters);
            return (SqlHelper.ExecuteNonQuery(this.sql, CommandType.Text, idParameters.ToArray()) > 0);
        }
        public DataSet GetEmail(string user_ID)
        {
            List<SqlParameter> idParameters = new List<SqlParameter>();
            // Rows come back in the database's order, not in the order the ids were given.
            this.sql = "select user_Email from zp_User where user_ID in (" + InList(user_ID, "@id", idParameters) + ")";
            SqlDataAdapter Da = new SqlDataAdapter(this.sql, this.con);
            Da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            Da.SelectCommand.Parameters.AddRange(idParameters.ToArray());
            DataSet ds = new DataSet();
            Da.Fill(ds, "zp_User");
            Da.Dispose();
            return ds;
        }
        public bool Insert_Email(zp_Email email)
        {
            this.sql = "insert into zp_Email (e_FEmail,e_Title,e_Content,e_Smtp,e_Login,e_Pwd,e_FuJian,e_Type,e_Date) values(@e_FEmail,@e_Title,@e_Content,@e_Smtp,@e_Login,@e_Pwd,@e_FuJian,@e_Type,@e_Date)";
            // e_Date is taken from the application's clock at insert time, not from the model.
            SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@e_FEmail", email.E_FEmail), new SqlParameter("@e_Title", email.E_Title), new SqlParameter("@e_Content", email.E_Content), new SqlParameter("@e_Smtp", email.E_Smtp), new SqlParameter("@e_Login", email.E_Login), new SqlParameter("@e_Pwd", email.E_Pwd), new SqlParameter("@e_FuJian", email.E_FuJian), new SqlParameter("@e_Type", email.E_Type), new SqlParameter("@e_Date", DateTime.Now) };
            int num = Convert.ToInt32(SqlHelper.ExecuteNonQuery(this.sql, CommandType.Text, commandParameters));
            return (num > 0);
        }
        public string Select_Top1Email()
        {
            string str = "";
            // The highest e_ID is taken as the newest message; the result stays an empty string
            // when the table is empty.
            this.sql = "select top 1 e_ID from zp_Email order by e_ID Desc";
            // The using statement governs the if that follows, so the reader is disposed once that
            // single read is done.
            using (SqlDataReader reader = SqlHelper.ExecuteReader(this.sql, CommandType.Text, new SqlParameter[0]))
            if (reader.Read())
            {
                str = reader["e_ID"].ToString();
            }
            return str;
        }

        public DataSet Select_Email()
        {
            // The inner join on e_Type leaves out messages whose type has no zp_EmailType row; the
            // type comes back only as et_Name, and e_FuJian is not selected.
            this.sql = "select e_ID,e_FEmail,e_title,e_Content,e_Smtp,e_Login,e_Pwd,zp_EmailType.et_Name,e_Date from zp_Email ,zp_EmailType where e_Type=zp_EmailType.et_ID";
            SqlDataAdapter Da = new SqlDataAdapter(this.sql, this.con);
            DataSet ds = new DataSet();
            Da.Fill(ds, "zp_Email");
            Da.Dispose();
            return ds;
        }
        public zp_Email Select_EmailByID(string eid)
        {
            // An unknown id returns this object with its fields left as the constructor set them,
            // not null.
            zp_Email email = new zp_Email();
            this.sql = "select * from zp_Email where e_ID=@e_ID";
            string cmdText = this.sql;
            SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@e_ID", eid) };
            using (SqlDataReader reader = SqlHelper.ExecuteReader(cmdText, CommandType.Text, commandParameters))
            if (reader.Read())
            {
                email.E_ID = Convert.ToInt32(reader["e_ID"]);
                email.E_FEmail = reader["e_FEmail"].ToString();
                email.E_Title = reader["e_title"].ToString();
                email.E_Content = reader["e_Content"].ToString();
                email.E_Smtp = reader["e_Smtp"].ToString();
                email.E_Login = reader["e_Login"].ToString();
                email.E_Pwd = reader["e_Pwd"].ToString();
                email.E_FuJian = reader["e_FuJian"].ToString();
                // Convert.ToInt32 throws on the empty text of a null e_Type, so such a row fails
                // to load.
                email.E_Type = Convert.ToInt32(reader["e_Type"].ToString());
                email.E_Date = reader["e_Date"].ToString();
            }
            return email;
        }

        private static string InList(string ids, string prefix, List<SqlParameter> parameters)
        {
            // Null becomes empty text, which splits into one empty piece, so the clause is "in
            // (@id0)" with an empty value. "3, 7" becomes "@id0,@id1" with the trimmed values "3"
            // and "7".
            string[] parts = (ids ?? "").Split(',');
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // Parameter names must be unique within one command; numbering restarts at 0 on
                // each call, so a second list in the same command would need a different prefix.
                names[i] = prefix + i;
                parameters.Add(new SqlParameter(names[i], parts[i].Trim()));
            }
            return string.Join(",", names);
        }
    }
}
