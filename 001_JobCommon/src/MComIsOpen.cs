namespace Job.Common
{
    /// <summary>
    /// 公司联系信息公开设置（zp_ComOpen）
    /// </summary>
    public class MComIsOpen
    {
        public int Com_ID { get; set; }
        public bool IsOpenEmail { get; set; }
        public bool IsOpenLinkPerson { get; set; }
        public bool IsOpenLinkPhone { get; set; }
        public bool BasicStatus { get; set; }
    }
}
