/*
 * Business layer for the e-mail records used in password retrieval. Each method builds its own
 * zp_EmailDao and returns its result unchanged, so no state survives between calls. It covers
 * updating a user's record with a user_Sub value, reading the sub value for a new address,
 * flagging sending per user, inserting, and listing or fetching stored e-mail rows.
 */
using zp_Dao;
using zp_Model;
using System.Data;
namespace zp_Biz
{
    /// <summary>
    /// 密码提取
    /// </summary>
    public class zp_EmailBiz
    {
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="user_ID"></param>
        /// <param name="user_Sub"></param>
        /// <returns></returns>
        public bool Update_Email(string user_ID, string user_Sub)
        {
            // Every method creates a fresh DAO like this one, so calls can come in any order and
            // share nothing.
            zp_EmailDao dao = new zp_EmailDao();
            return dao.Update_Email(user_ID, user_Sub);
        }
        public string GetSub(string newsub, string newemail)
        {
            zp_EmailDao dao = new zp_EmailDao();
            return dao.GetSub(newsub, newemail);
        }
        public bool Update_HasSend(string newemail, string user_ID)
        {
            zp_EmailDao dao=new zp_EmailDao();
            return dao.Update_HasSend(newemail, user_ID);
        }
        public DataSet GetEmail(string user_ID)
        {
            zp_EmailDao dao = new zp_EmailDao();
            return dao.GetEmail(user_ID);
        }
        public bool Insert_Email(zp_Email email)
        {
            zp_EmailDao dao=new zp_EmailDao();
            return dao.Insert_Email(email);
        }

        public string Select_Top1Email()
        {
            zp_EmailDao dao = new zp_EmailDao();
            return dao.Select_Top1Email();
        }

        public DataSet Select_Email()
        {
            zp_EmailDao dao = new zp_EmailDao();
            return dao.Select_Email();
        }

        public zp_Email Select_EmailByID(string eid)
        {
            zp_EmailDao dao = new zp_EmailDao();
            return dao.Select_EmailByID(eid);
        }
    }
}
