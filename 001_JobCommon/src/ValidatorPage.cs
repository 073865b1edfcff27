using System.Data;
using System.Data.SqlClient;
using System.Web;
using Job.Common;
using Job.DBUtility;

namespace Job
{
    /// <summary>
    /// 页面登录与归属验证：返回 true 表示验证不通过
    /// </summary>
    public class ValidatorPage
    {
        /// <summary>
        /// 个人会员是否未登录（Cookie 为空或不是个人会员）
        /// </summary>
        public static bool ValidatePersonalCook(string key)
        {
            return SoftClass.Instance.GetByKey(key) == "" || SoftClass.Instance.GetByKey("UserType") != "0";
        }

        /// <summary>
        /// 企业会员是否未登录（Cookie 为空或不是企业会员）
        /// </summary>
        public static bool ValidateCompanyCook(string key)
        {
            return SoftClass.Instance.GetByKey(key) == "" || SoftClass.Instance.GetByKey("UserType") != "1";
        }

        /// <summary>
        /// 管理员未登录时转到后台登录页
        /// </summary>
        public static void CheakAdmin()
        {
            if (Config.GetUserName() == "" || Config.GetTypeID() != "2")
            {
                HttpContext.Current.Response.Write("<script type=\"text/javascript\">top.location='/Admin/U88Joblogincqwxccba2011.aspx';</script>");
                HttpContext.Current.Response.End();
            }
        }

        public static void CheakAdmin(string url)
        {
            CheakAdmin();
        }

        /// <summary>
        /// 0 已登录且简历属于本人，1 未登录，2 简历不属于本人
        /// </summary>
        public static int ValidatorCookAndResID(string key, string resID)
        {
            if (ValidatePersonalCook(key))
            {
                return 1;
            }
            if (resID != null && ValidateID(SoftClass.Instance.GetByKey(key), resID))
            {
                return 2;
            }
            return 0;
        }

        public static int ValidatorCookAndResID(string key)
        {
            return ValidatorCookAndResID(key, null);
        }

        /// <summary>
        /// 简历不属于该用户
        /// </summary>
        public static bool ValidateID(string user_ID, string res_ID)
        {
            return !Exists("select count(*) from zp_Resume where res_ID=@id and user_ID=@user_ID", user_ID, res_ID);
        }

        /// <summary>
        /// 职位不属于该企业用户
        /// </summary>
        public static bool ValidateComID(string user_ID, string rel_ID)
        {
            return !Exists("select count(*) from zp_ReleaseJob where rel_ID=@id and user_ID=@user_ID", user_ID, rel_ID);
        }

        /// <summary>
        /// 求职信不属于该用户
        /// </summary>
        public static bool ValidateLeeterID(string user_ID, string jl_ID)
        {
            return !Exists("select count(*) from zp_JobLetter where jl_ID=@id and user_ID=@user_ID", user_ID, jl_ID);
        }

        /// <summary>
        /// 求职信未投递给该企业用户
        /// </summary>
        public static bool ValidateComLetterID(string user_ID, string jl_ID)
        {
            return !Exists("select count(*) from zp_CompanyResume where jl_ID=@id and user_ID=@user_ID", user_ID, jl_ID);
        }

        /// <summary>
        /// 面试邀请不属于该个人用户
        /// </summary>
        public static bool ValidatePersonalinterview(string user_ID, string ID)
        {
            return !Exists("select count(*) from zp_Interview where ID=@id and Person_ID=@user_ID and InType=0", user_ID, ID);
        }

        private static bool Exists(string sql, string user_ID, string id)
        {
            object count = SqlHelper.ExecuteScalar(sql, CommandType.Text,
                new SqlParameter("@id", ConvertHelper.ToInt32(id)), new SqlParameter("@user_ID", ConvertHelper.ToInt32(user_ID)));
            return ConvertHelper.ToInt32(count) > 0;
        }
    }
}
