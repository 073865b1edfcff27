namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Config（网站设置）
    /// </summary>
    public class Mzp_Config
    {
        public int ID { get; set; }
        public string WebTitle { get; set; }
        public string WebHttp { get; set; }
        public string WebLogo { get; set; }
        public string WebKeys { get; set; }
        public string WebDescription { get; set; }
        public string WebContent { get; set; }
        public int WebNComzp { get; set; }
        public int WebTopCom { get; set; }
        public string WebNoRegName { get; set; }
        public int WebIsRegClose { get; set; }
        public int WebCompanyUserRole { get; set; }
        public int WebIsLogin { get; set; }
        public int WebCompanyDay { get; set; }
        public string WebName { get; set; }
        public int WebTIsTop { get; set; }
        public string WebQQ { get; set; }
        public string WebPhone { get; set; }
        public int WebHYView { get; set; }
        public string WebHotKeys { get; set; }
    }
}
