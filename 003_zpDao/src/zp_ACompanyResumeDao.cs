/*
 * Reads and deletes zp_CompanyResume rows, the resumes a company has received against its job
 * postings. The two query methods filter by the user ID that owns the company and split rows on
 * cr_Stow: 0 for the ordinary list and 1 for the stowed list, both ordered newest cr_Time first.
 * Delete_CompanyResume takes a comma-separated ID list and uses BuildInClause to turn it into one
 * named parameter per ID, so no ID text is spliced into the SQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Job.DBUtility;
namespace zp_Dao
{

    /// <summary>
    ///公司简历
    /// </summary>
    public class zp_ACompanyResumeDao
    {
        /// <summary>
        /// Scratch SQL text that each method overwrites before running it; it carries nothing
        /// between calls.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// 根据公司ID取公司简历
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetCompanyResume(string user_ID)
        {
            // Inner joins mean a row is returned only when its resume, the resume owner's basic
            // info, the release job and the job letter all exist; cr_Stow=0 keeps stowed rows out.
            sql = "select cr.user_ID,cr.cr_ID,cr.com_ID ,cr.rel_ID ,cr.res_ID ,cr.puser_ID,cr.res_ID, ub.ub_Name,rj.rel_Name,cr.cr_Time,ub.ub_Sex,j.jl_ID,j.jl_Title from zp_JobLetter j, zp_ReleaseJob rj,zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Company com  where rj.rel_ID in (select cr.rel_ID from zp_CompanyResume cr,zp_Company com where cr.com_ID=com.com_ID and com.user_Id=@user_ID) and ub.user_ID =res.user_ID and res.res_ID=cr.res_ID and cr.com_ID=com.com_ID and com.user_ID=@user_ID and cr.rel_ID=rj.rel_ID and cr.cr_Stow=0 and cr.jl_ID=j.jl_ID order by cr_Time desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            // The DataSet holds one table named zp_CompanyResume, empty when the user has no
            // company or no matching rows.
            da.Fill(ds, "zp_CompanyResume");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 根据公司ID获取被收藏的公司简历
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetCompanyResumeStow(string user_ID)
        {
            // Unlike GetCompanyResume this joins no job letter and returns no job title, but
            // zp_ReleaseJob is still inner-joined, so a row whose rel_ID has no release job is
            // left out.
            sql = "select cr.user_ID,cr.cr_ID,cr.com_ID  ,cr.res_ID , cr.puser_ID, ub.ub_Name,ub.ub_Sex,cr.cr_Time from zp_ReleaseJob rj,zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Company com  where  ub.user_ID =res.user_ID and res.res_ID=cr.res_ID and cr.com_ID=com.com_ID and com.user_ID=@user_ID and cr.rel_ID=rj.rel_ID and cr.cr_Stow=1 order by cr_Time desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_CompanyResume");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 删除公司收藏
        /// </summary>
        /// <param name="cr_ID"></param>
        /// <returns></returns>
        public bool Delete_CompanyResume(string cr_ID)
        {
            int count = 0;
            SqlParameter[] pams;
            // For "4,9" the statement becomes delete from zp_CompanyResume where cr_ID in
            // (@cr_ID0,@cr_ID1).
            sql = "delete from zp_CompanyResume where  cr_ID in (" + BuildInClause(cr_ID, "@cr_ID", out pams) + ") ";
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams);
            // True when at least one listed row was deleted; IDs that match nothing are ignored.
            return count > 0;
        }

        /// <summary>
        /// 将逗号分隔的ID列表转为参数占位符
        /// </summary>
        private static string BuildInClause(string ids, string name, out SqlParameter[] pams)
        {
            // Null is treated as an empty list, which yields no placeholders and no parameters.
            // RemoveEmptyEntries drops the blanks left by doubled or trailing commas, but an entry
            // of only spaces is kept and becomes an empty-string parameter. Example: " 5, 7,,9"
            // gives items " 5", " 7" and "9".
            string[] items = (ids ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            pams = new SqlParameter[items.Length];
            string[] names = new string[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // Each name is the prefix plus the index, e.g. @cr_ID0, @cr_ID1, @cr_ID2, in the
                // same order as the values. Values are trimmed and passed as strings.
                names[i] = name + i;
                pams[i] = new SqlParameter(names[i], items[i].Trim());
            }
            return string.Join(",", names);
        }
    }
}
