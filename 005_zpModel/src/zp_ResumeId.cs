namespace zp_Model.Personal
{
    /// <summary>
    /// 实体类zp_ResumeId（简历求职意向所选的行业、职位、地区编号）
    /// </summary>
    public class zp_ResumeId
    {
        public string rid { get; set; }
        public string WishTradeId { get; set; }
        public string WishJobSortId { get; set; }
        public string WishAddressId { get; set; }
    }
}
