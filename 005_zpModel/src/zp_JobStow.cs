namespace zp_Model
{
    /// <summary>
    /// 实体类zp_JobStow（个人职位收藏）
    /// </summary>
    public class zp_JobStow
    {
        public int User_ID { get; set; }
        public int Cuser_ID { get; set; }
        public int Rel_ID { get; set; }
    }
}
