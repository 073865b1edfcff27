using System;

namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Interview（面试通知）
    /// </summary>
    public class Mzp_Interview
    {
        public string IDs { get; set; }
        public int Company_ID { get; set; }
        public int Person_ID { get; set; }
        public DateTime EndDate { get; set; }
        public string Contents { get; set; }
        public string InType { get; set; }
        public int res_ID { get; set; }
        public int Rel_ID { get; set; }
    }
}
