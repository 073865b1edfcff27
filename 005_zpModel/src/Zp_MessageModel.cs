namespace Job.Model
{
    /// <summary>
    /// 实体类zp_Message（留言板）
    /// </summary>
    public class Zp_MessageModel
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public string UName { get; set; }
        public string UPhone { get; set; }
        public string UEmail { get; set; }
        public string Type { get; set; }
    }
}
