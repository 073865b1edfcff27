/*
 * Plain data holder for one zp_EmailConfig row. EmailConfig fills it from a DataRow and writes it
 * back by Id, and each property just reads or writes its private backing field with no validation.
 */
namespace Job.Common
{
    /// <summary>
    /// 实体类zp_EmailConfig 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class MEmailConfig
    {
        #region Model
        /// <summary>
        /// Backing fields start as 0 and null until they are set.
        /// </summary>
        private int _id;
        private string _webemailserver;
        private string _webemailname;
        private string _webemailpass;
        private string _regpersonalcontent;
        private string _regcompanycontent;
        private string _getpasscontent;
        private string _appinterviewcontent;
        /// <summary>
        /// Row key used in the update's where clause; EmailConfig.GetModel always loads the row
        /// with Id 1.
        /// </summary>
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 网站发件箱地址
        /// </summary>
        public string WebEmailServer
        {
            set { _webemailserver = value; }
            get { return _webemailserver; }
        }
        /// <summary>
        /// 网站发件箱名称
        /// </summary>
        public string WebEmailName
        {
            set { _webemailname = value; }
            get { return _webemailname; }
        }
        /// <summary>
        /// 发件箱登陆密码
        /// </summary>
        public string WebEmailPass
        {
            set { _webemailpass = value; }
            get { return _webemailpass; }
        }
        /// <summary>
        /// 个人注册成功邮件
        /// </summary>
        public string RegPersonalContent
        {
            set { _regpersonalcontent = value; }
            get { return _regpersonalcontent; }
        }
        /// <summary>
        /// 企业邮件注册成功邮件
        /// </summary>
        public string RegCompanyContent
        {
            set { _regcompanycontent = value; }
            get { return _regcompanycontent; }
        }
        /// <summary>
        /// 找回密码邮件
        /// </summary>
        public string GetPassContent
        {
            set { _getpasscontent = value; }
            get { return _getpasscontent; }
        }
        /// <summary>
        /// Sent as VarChar(5000) on update, like GetPassContent, whereas the two registration texts
        /// use Text. GetDataRow reads it with ToString, so a NULL column arrives as an empty
        /// string.
        /// </summary>
        public string AppInterviewContent
        {
            set { _appinterviewcontent = value; }
            get { return _appinterviewcontent; }
        }
        #endregion Model
    }
}
