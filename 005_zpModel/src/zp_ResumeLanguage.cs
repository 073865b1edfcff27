namespace zp_Model
{
    /// <summary>
    /// 实体类zp_ResumeLanguage（简历语言能力）
    /// </summary>
    public class zp_ResumeLanguage
    {
        public int Rl_ID { get; set; }
        public int User_ID { get; set; }
        public int Res_ID { get; set; }
        public int Lan_ID { get; set; }
        public int Qua_ID { get; set; }
    }
}
