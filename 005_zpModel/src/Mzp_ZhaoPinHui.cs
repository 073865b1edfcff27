using System;

namespace zp_Model
{
    /// <summary>
    /// 实体类zp_ZhaoPinHui（招聘会）
    /// </summary>
    public class Mzp_ZhaoPinHui
    {
        public Guid G_ID { get; set; }
        public string Title { get; set; }
        public DateTime? z_Date { get; set; }
        public string z_Address { get; set; }
        public string z_Bus { get; set; }
        public string z_Content { get; set; }
        public string z_Img { get; set; }
        public int z_IsTop { get; set; }
        public int z_Count { get; set; }
        public int? zp_Type { get; set; }
        public int Zp_IsFlash { get; set; }
        public string Type { get; set; }
    }
}
