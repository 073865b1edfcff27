using System;

namespace zp_Model
{
    /// <summary>
    /// 实体类zp_AdManage（广告）
    /// </summary>
    public class Mzp_AdManage
    {
        public int ID { get; set; }
        public string AdName { get; set; }
        public string CustName { get; set; }
        public string CustPhone { get; set; }
        public string AdHttp { get; set; }
        public string AdImgUrl { get; set; }
        public DateTime? AdDate { get; set; }
        public int? AdStatus { get; set; }
        public int? AdType { get; set; }
        public string AdTypeName { get; set; }
        public string Adremark { get; set; }
    }
}
