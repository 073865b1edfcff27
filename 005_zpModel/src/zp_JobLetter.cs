namespace zp_Model
{
    /// <summary>
    /// 实体类zp_JobLetter（求职信）
    /// </summary>
    public class zp_JobLetter
    {
        public int Jl_ID { get; set; }
        public int User_ID { get; set; }
        public string Jl_Title { get; set; }
        public string Jl_Content { get; set; }
        public string Jl_Time { get; set; }
    }
}
