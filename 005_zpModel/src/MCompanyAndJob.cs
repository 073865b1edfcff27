namespace zp_Model
{
    /// <summary>
    /// 首页企业及其职位（zp_Company 与 zp_ReleaseJob 联合查询结果）
    /// </summary>
    public class MCompanyAndJob
    {
        public int Com_ID { get; set; }
        public string Com_Name { get; set; }
        public int Rel_ID { get; set; }
        public string Rel_Name { get; set; }
        public string Photo { get; set; }
    }
}
