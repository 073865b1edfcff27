using System;

namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Log（后台操作日志）
    /// </summary>
    public class Mzp_Log
    {
        public int ID { get; set; }
        public string LogName { get; set; }
        public DateTime LogDate { get; set; }
        public string LogContent { get; set; }
        public string LogIp { get; set; }
    }
}
