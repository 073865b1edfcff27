using System;

namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Info（职场资讯）
    /// </summary>
    public class Mzp_Info
    {
        public Guid GuID { get; set; }
        public string Info_Title { get; set; }
        public string Info_Body { get; set; }
        public string Info_Type { get; set; }
        public string Info_People { get; set; }
        public DateTime? Info_CreateDate { get; set; }
        public string Info_Get { get; set; }
        public int Info_Count { get; set; }
        public string Img_Url { get; set; }
        public string Type { get; set; }
    }
}
