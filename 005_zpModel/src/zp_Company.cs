namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Company（企业资料）
    /// </summary>
    public class zp_Company
    {
        public int Com_ID { get; set; }
        public int User_ID { get; set; }
        public string Com_Name { get; set; }
        public string Com_Address { get; set; }
        public string Com_Phone { get; set; }
        public string Com_PhoneOther { get; set; }
        public string Com_People { get; set; }
        public string Com_Info { get; set; }
        public int Pro_ID { get; set; }
        public int Size_ID { get; set; }
        public string Com_URL { get; set; }
        public int Trade_ID { get; set; }
        public int City_Code { get; set; }
        public int City_Code_Area { get; set; }
        public int City_Code_Area1 { get; set; }
        public string Com_Bus { get; set; }
        public int Status { get; set; }
    }
}
