namespace zp_Model
{
    /// <summary>
    /// 实体类zp_AdType（广告位类型）
    /// </summary>
    public class Mzp_AdType
    {
        public int ID { get; set; }
        public string AdTypeName { get; set; }
        public string AdAlign { get; set; }
        public string AdFormat { get; set; }
        public string AdPay { get; set; }
        public string AdContent { get; set; }
    }
}
