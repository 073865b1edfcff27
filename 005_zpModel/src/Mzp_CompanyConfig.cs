namespace zp_Model
{
    /// <summary>
    /// 实体类zp_CompanyConfig（企业会员等级及权限数量）
    /// </summary>
    public class Mzp_CompanyConfig
    {
        public int ID { get; set; }
        public string UserType { get; set; }
        public string UserPay { get; set; }
        public int? ReleaseJobs { get; set; }
        public int ResumeBrowse { get; set; }
        public int? TalentPool { get; set; }
        public int? Interview { get; set; }
        public int? ResumeDown { get; set; }
    }
}
