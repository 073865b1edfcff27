using System.Text.RegularExpressions;

namespace Job.Common
{
    /// <summary>
    /// 字符串处理
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// 去掉HTML标记，返回纯文本
        /// </summary>
        public static string HtmlStr(this string html)
        {
            return Regex.Replace(html ?? "", "<[^>]*>", "").Trim();
        }
    }
}
