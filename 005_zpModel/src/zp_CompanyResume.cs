namespace zp_Model
{
    /// <summary>
    /// 实体类zp_CompanyResume（企业简历夹及人才库）
    /// </summary>
    public class zp_CompanyResume
    {
        public int Cr_ID { get; set; }
        public int User_ID { get; set; }
        public int Com_ID { get; set; }
        public int Rel_ID { get; set; }
        public string Cr_Time { get; set; }
        public int Puser_ID { get; set; }
        public int Res_ID { get; set; }
        public int Cr_Stow { get; set; }
        public int Jl_ID { get; set; }
    }
}
