namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Education（简历教育经历）
    /// </summary>
    public class zp_Education
    {
        public int Edu_ID { get; set; }
        public int User_ID { get; set; }
        public int Res_ID { get; set; }
        public string Edu_BeginTime { get; set; }
        public string Edu_EndTime { get; set; }
        public string Edu_School { get; set; }
        public string Edu_SchoolAddress { get; set; }
        public int Pro_ID { get; set; }
        public string Edu_ProName { get; set; }
        public int Qua_ID { get; set; }
        public string Edu_ProRemark { get; set; }
    }
}
