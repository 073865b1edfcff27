namespace zp_Model
{
    /// <summary>
    /// 实体类zp_ComOpen（企业联系方式公开设置）
    /// </summary>
    public class Mzp_ComOpen
    {
        public int Com_ID { get; set; }
        public bool IsOpenEmail { get; set; }
        public bool IsOpenLinkPerson { get; set; }
        public bool IsOpenLinkPhone { get; set; }
        public bool BasicStatus { get; set; }
    }
}
