namespace zp_Model
{
    /// <summary>
    /// 实体类zp_RoleIsCount（企业会员已用数量）
    /// </summary>
    public class Mzp_RoleIsCount
    {
        public int ID { get; set; }
        public int? user_ID { get; set; }
        public int? ResumeBrowse { get; set; }
        public int? ResumeDown { get; set; }
    }
}
