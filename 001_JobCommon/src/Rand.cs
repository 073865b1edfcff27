using System;

namespace Job.Common
{
    /// <summary>
    /// 随机字符串
    /// </summary>
    public class Rand
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// 生成指定长度的随机数字串
        /// </summary>
        public static string Number(int Length)
        {
            char[] digits = new char[Length];
            lock (random)
            {
                for (int i = 0; i < Length; i++)
                {
                    digits[i] = (char)('0' + random.Next(10));
                }
            }
            return new string(digits);
        }
    }
}
