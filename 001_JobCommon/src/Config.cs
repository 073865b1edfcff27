/*
 * Reads application settings from the web configuration and supplies defaults where a key is
 * missing or empty. The path and URL getters strip one trailing slash. The session-key getters
 * return either the configured name or a fixed fallback. The user, type, role and admin accessors
 * pass those key names to SoftClass.Instance.GetByKey and return its result, and GetImgIndexUrl
 * falls back to GetWebIndexUrl.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

namespace Job.Common
{
    /// <summary>
    /// Config 的摘要说明
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 获取系统SqlConncetStirng
        /// </summary>
        /// <returns></returns>
        public static string GetConnectionString()
        {
            // Requires a connectionStrings entry named conStr; if it is absent the indexer yields
            // null and reading ConnectionString throws.
            string connectionString =System.Configuration.ConfigurationManager.ConnectionStrings["conStr"].ConnectionString;
            return connectionString;
        }

        /// <summary>
        /// 是否DES加密连接字符串
        /// </summary>
        /// <returns>0不加密,1加密</returns>
        public static string GetDESEncrypt()
        {
            // Returned as the raw setting text, or null when the key is absent; the method does
            // not interpret the value itself.
            string DESEncrypt = System.Configuration.ConfigurationManager.AppSettings.Get("DESEncrypt");
            return DESEncrypt;
        }

        /// <summary>
        /// 获取图片服务器根目录(非常规任何页面访问的路径)
        /// </summary>
        /// <returns></returns>
        public static string GetBeyondPicPath()
        {
            string picPath = System.Configuration.ConfigurationManager.AppSettings.Get("xn_BeyondPicPath");
            if (string.IsNullOrEmpty(picPath))
            {
                picPath = "~/xn_pic";
            }
            // Only one trailing slash is removed: a setting of "/pics/" becomes "/pics", while
            // "/pics//" becomes "/pics/".
            int nLength = picPath.Length - 1;
            if (picPath[nLength] == '/')//Substring 从指定的位置开始检索并返回指定长度的字符串。
            {
                picPath = picPath.Substring(0, nLength);
            }
            return picPath;
        }

        /// <summary>
        /// 获取网站首页的根目录
        /// </summary>
        /// <returns></returns>
        public static string GetWebIndexUrl()
        {
            //获取网站首页的根目录的绝对路径
            string webIndexUrl = System.Configuration.ConfigurationManager.AppSettings.Get("xn_WebIndexUrl");
            if (string.IsNullOrEmpty(webIndexUrl))
            {
                // The default "~" has no trailing slash, so it passes through the trim below
                // unchanged.
                webIndexUrl = "~";
            }
            int nLength = webIndexUrl.Length - 1;
            if (webIndexUrl[nLength] == '/')//Substring 从指定的位置开始检索并返回指定长度的字符串。
            {
                webIndexUrl = webIndexUrl.Substring(0, nLength);
            }
            return webIndexUrl;
        }

        /// <summary>
        /// 获取图片服务器首页的根目录
        /// </summary>
        /// <returns></returns>
        public static string GetImgIndexUrl()
        {
            string webIndexUrl = System.Configuration.ConfigurationManager.AppSettings.Get("xn_ImgIndexUrl");
            if (string.IsNullOrEmpty(webIndexUrl))
            {
                // Only this fallback value is slash-trimmed; a configured xn_ImgIndexUrl is
                // returned exactly as written.
                webIndexUrl = Config.GetWebIndexUrl();
            }
            return webIndexUrl;
        }


        /// <summary>
        /// 获取验证码Session名称
        /// </summary>
        /// <returns></returns>
        public static string GetCheckCodeSessionKey()
        {
            string Name = System.Configuration.ConfigurationManager.AppSettings.Get("xn_CheckCodeSessionKey");
            // An empty or missing setting falls back to a fixed name, so this getter never returns
            // null; the two getters that follow use the same pattern.
            if (string.IsNullOrEmpty(Name))
            {
                Name = "xn_CheckCode";
            }
            return Name;
        }
        /// <summary>
        /// 获取登录名SessionKey名称
        /// </summary>
        /// <returns></returns>
        public static string GetUserNameSessionKey()
        {
            string Name = System.Configuration.ConfigurationManager.AppSettings.Get("xn_UserNameSessionKey");
            if (string.IsNullOrEmpty(Name))
            {
                Name = "xn_UserName";
            }
            return Name;
        }

        /// <summary>
        /// 获取管理员编号SessionKey名称
        /// </summary>
        /// <returns></returns>
        public static string GetUserIDSessionKey()
        {
            string Name = System.Configuration.ConfigurationManager.AppSettings.Get("xn_UserIDSessionKey");
            if (string.IsNullOrEmpty(Name))
            {
                Name = "xn_UserID";
            }
            return Name;
        }

        /// <summary>
        /// 获取管理员登录名
        /// </summary>
        /// <returns></returns>
        public static string GetUserName()
        {
            // Looks up the value stored under the configured user-name key; the result is whatever
            // GetByKey returns for that key.
            return SoftClass.Instance.GetByKey(Config.GetUserNameSessionKey());
        }

        /// <summary>
        /// 获取管理员Id
        /// </summary>
        /// <returns></returns>
        public static string GetUserID()
        {
            // Same lookup as GetUserName, but with the user-ID key name.
            return SoftClass.Instance.GetByKey(Config.GetUserIDSessionKey());
        }

        public static string GetTypeSessionKey()
        {
            // Unlike the getters above there is no default: if TypeSessionKey is missing, ToString
            // is called on null and throws. Surrounding spaces are trimmed. The next two getters
            // behave the same way for their own keys.
            return System.Configuration.ConfigurationManager.AppSettings["TypeSessionKey"].ToString().Trim ();
        }

        public static string GetRoleSessionKey()
        {
            return System.Configuration.ConfigurationManager.AppSettings["RoleIdSessionKey"].ToString().Trim();
        }

        public static string GetAdminLoginSessionKey()
        {
            return System.Configuration.ConfigurationManager.AppSettings["A_NameSessionKey"].ToString().Trim();
        }

        public static string GetTypeID()
        {
            // These three accessors differ only in the session-key getter whose result they hand
            // to GetByKey.
            return SoftClass.Instance.GetByKey(Config.GetTypeSessionKey());
        }

        public static string GetRoleID()
        {
            return SoftClass.Instance.GetByKey(Config.GetRoleSessionKey());
        }

        public static string GetAdminLogin()
        {
            return SoftClass.Instance.GetByKey(Config.GetAdminLoginSessionKey());
        }
    }
}
