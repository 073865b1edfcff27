/*
 * Reads one company's visibility switches from the zp_ComOpen table through a single lazily
 * created shared instance. GetModel turns the id into an integer, queries that company's rows and
 * maps the first row's flag columns into an MComIsOpen. A company with no row still gets a filled
 * model built from fixed defaults, so callers never receive null.
 */
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Job.DBUtility;

namespace Job.Common
{
    /// <summary>
    /// 公司信息开关设置
    /// </summary>
    public class ComIsOpen
    {
        /// <summary>
        /// Shared instance, created on first read of Instance; the private constructor makes that
        /// property the only way to obtain one.
        /// </summary>
        private static ComIsOpen instance;

        private ComIsOpen()
        {
        }

        public static ComIsOpen Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ComIsOpen();
                }
                return instance;
            }
        }


        public MComIsOpen GetModel(string com_id)
        {
            int comId = ConvertHelper.ToInt32(com_id);
            // The SQL text is built from the converted integer rather than from the raw com_id
            // string.
            string sql = "select * from zp_ComOpen where Com_ID=" + comId;
           DataTable dt= SqlHelper.Query(sql).Tables[0];
           if (dt.Rows.Count > 0)
           {
               return new MComIsOpen()
               {
                   BasicStatus=ConvertHelper.ToBoolean(dt.Rows[0]["BasicStatus"]),
                   Com_ID=ConvertHelper.ToInt32(dt.Rows[0]["Com_ID"]),
                   IsOpenEmail=ConvertHelper.ToBoolean(dt.Rows[0]["IsOpenEmail"]),
                   IsOpenLinkPerson=ConvertHelper.ToBoolean(dt.Rows[0]["IsOpenLinkPerson"]),
                   IsOpenLinkPhone=ConvertHelper.ToBoolean(dt.Rows[0]["IsOpenLinkPhone"])
               };
           }
           else
           {
               // Without a stored row, basic information counts as open while email, contact
               // person and contact phone stay hidden; Com_ID is still filled from the request.
               return new MComIsOpen()
               {
                   BasicStatus = true,
                   Com_ID = ConvertHelper.ToInt32(com_id),
                   IsOpenEmail =false,
                   IsOpenLinkPerson =false,
                   IsOpenLinkPhone =false
               };
           }
        }
    }
}
