using System.Text.RegularExpressions;

namespace Job.Common
{
    /// <summary>
    /// 表单值验证
    /// </summary>
    public class ControlValidator
    {
        /// <summary>
        /// 长度不超过 maxLen（空值通过）
        /// </summary>
        public static bool MaxLen(string value, int maxLen)
        {
            return value == null || value.Length <= maxLen;
        }

        public static bool RegexValidator(string value, string pattern)
        {
            return value != null && Regex.IsMatch(value, pattern);
        }
    }
}
