namespace zp_Model
{
    /// <summary>
    /// 实体类zp_ResumeJobExperience（简历工作经历）
    /// </summary>
    public class zp_ResumeJobExperience
    {
        public int Exp_ID { get; set; }
        public int User_ID { get; set; }
        public int Res_ID { get; set; }
        public string Exp_BeginTime { get; set; }
        public string Exp_EndTime { get; set; }
        public string Exp_CompanyName { get; set; }
        public int Trade_ID { get; set; }
        public int Pro_ID { get; set; }
        public int Size_ID { get; set; }
        public string Exp_CompanyAddress { get; set; }
        public string Exp_Part { get; set; }
        public string Exp_Job { get; set; }
        public string Exp_Des { get; set; }
        public string Exp_Reason { get; set; }
    }
}
