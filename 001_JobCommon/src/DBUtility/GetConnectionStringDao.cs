using Job.Common;

namespace zp_Dao
{
    /// <summary>
    /// 取数据库连接字符串（Web.config 的 conStr；appSettings DESEncrypt 为1时先解密）
    /// </summary>
    public class GetConnectionStringDao
    {
        public static string GetConn()
        {
            string conStr = Config.GetConnectionString();
            if (Config.GetDESEncrypt() == "1")
            {
                conStr = DESEncrypt.Decrypt(conStr);
            }
            return conStr;
        }
    }
}
