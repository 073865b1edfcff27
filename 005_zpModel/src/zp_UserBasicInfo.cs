using System;

namespace zp_Model
{
    /// <summary>
    /// 实体类zp_UserBasicInfo（求职者个人基本信息）
    /// </summary>
    public class zp_UserBasicInfo
    {
        public int Ub_ID { get; set; }
        public int User_ID { get; set; }
        public string Ub_Name { get; set; }
        public int Ub_Sex { get; set; }
        public int Ub_MarryState { get; set; }
        public DateTime Ub_Birthday { get; set; }
        public string Ub_BirthdayStr { get; set; }
        public string Ub_Hight { get; set; }
        public string Ub_Contry { get; set; }
        public int Mz_ID { get; set; }
        public int City_CodeJZ { get; set; }
        public int City_CodeHK { get; set; }
        public int Cer_ID { get; set; }
        public string Ub_Certificate { get; set; }
        public int Qua_ID { get; set; }
        public string Ub_GraduationTime { get; set; }
        public int Pol_ID { get; set; }
        public int Con1_ID { get; set; }
        public string Ub_ContactNumber1 { get; set; }
        public int Con2_ID1 { get; set; }
        public string Ub_ContactNumber2 { get; set; }
        public int Con2_ID2 { get; set; }
        public string Ub_ContactNumber3 { get; set; }
        public string Ub_Address { get; set; }
        public string Ub_Postcode { get; set; }
        public string Ub_HomePage { get; set; }
    }
}
