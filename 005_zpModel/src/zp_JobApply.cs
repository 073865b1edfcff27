namespace zp_Model
{
    /// <summary>
    /// 实体类zp_JobApply（个人职位申请）
    /// </summary>
    public class zp_JobApply
    {
        public int Ja_ID { get; set; }
        public int User_ID { get; set; }
        public int Cuser_ID { get; set; }
        public int Rel_ID { get; set; }
    }
}
