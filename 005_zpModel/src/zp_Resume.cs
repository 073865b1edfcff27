namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Resume（简历）
    /// </summary>
    public class zp_Resume
    {
        public int Res_ID { get; set; }
        public string Res_Name { get; set; }
        public int User_ID { get; set; }
        public int Res_State { get; set; }
        public int Trade_ID { get; set; }
        public int Sort_ID { get; set; }
        public int Jl_ID { get; set; }
        public int WorkTime_ID { get; set; }
        public int Jw_ForeignWork { get; set; }
        public float Jw_CurrentMoney { get; set; }
        public int Jn_ID { get; set; }
        public string Jw_Trade { get; set; }
        public string Jw_JobSort { get; set; }
        public string Jw_CityName { get; set; }
        public float Jw_WillMoney { get; set; }
        public int Jw_DaoGang { get; set; }
        public string Jw_Remark { get; set; }
        public string Res_GoalScore { get; set; }
        public string Res_GoalName { get; set; }
    }
}
