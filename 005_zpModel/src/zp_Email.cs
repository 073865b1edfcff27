namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Email（邮件）
    /// </summary>
    public class zp_Email
    {
        public int E_ID { get; set; }
        public string E_FEmail { get; set; }
        public string E_Title { get; set; }
        public string E_Content { get; set; }
        public string E_Smtp { get; set; }
        public string E_Login { get; set; }
        public string E_Pwd { get; set; }
        public string E_FuJian { get; set; }
        public int E_Type { get; set; }
        public string E_Date { get; set; }
    }
}
