namespace zp_Model
{
    /// <summary>
    /// 实体类zp_ReleaseJob（企业发布的职位）
    /// </summary>
    public class zp_ReleaseJob
    {
        public int Rel_ID { get; set; }
        public string Rel_Name { get; set; }
        public int User_ID { get; set; }
        public int Com_ID { get; set; }
        public string Rel_CreateTime { get; set; }
        public string Rel_EditTime { get; set; }
        public int Job_ID { get; set; }
        public int Sort_ID { get; set; }
        public int Jn_ID { get; set; }
        public string Rel_EndTime { get; set; }
        public string Rel_Number { get; set; }
        public string Rel_Description { get; set; }
        public int Money_ID { get; set; }
        public string Rel_Deal { get; set; }
        public int Exp_ID { get; set; }
        public int Qua_ID { get; set; }
        public int Lan_ID { get; set; }
        public int Lq_ID { get; set; }
        public string Rel_Rest { get; set; }
        public int ct_Code { get; set; }
        public int ct_Code_Are { get; set; }
        public int ct_Code_Are1 { get; set; }
        public int Sex { get; set; }
        public string Age { get; set; }
    }
}
