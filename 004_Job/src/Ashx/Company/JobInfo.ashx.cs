/*
 * Handles a company's background job actions, chosen by the posted "ver" field. It can refresh one
 * posting or all of them by updating their edit time, or switch a posting between paused and open.
 * The two refresh methods check the login, store the session user in user_ID and return a status
 * that Page_Load wraps in JSON with the current time. The pause toggle writes an HTML fragment or
 * "error".
 */
using System;
using System.Web;
using System.Web.SessionState;
using Job.Common;
using zp_Model;
using zp_Biz;
using System.Data;
using System.Web.UI.WebControls;
using System.Net.Mail;

namespace Job.Ashx.Company
{
    public class JobInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string ver = Request.Form["ver"];
            // With no ver, or a value no case matches, this method writes nothing.
            if (ver != null)
            {
                switch (ver)
                {
                    case "refreshJob": //刷新单个职位
                        {
                            string flag = "";
                            //修改编辑时间来实现职位刷新
                            flag = RefreshJob();
                            // flag is "ok", "-1" or the failure text; editdate is DateTime.Now in
                            // the server's default format.
                            Response.Write("{\"message\":\"" + flag + "\"" + ",\"editdate\":\"" + DateTime.Now + "\"" + "}");
                            // Response.End stops the request so nothing follows the JSON.
                            Response.End();
                        }
                        break;
                    case "refreshJobAll": //刷新全部职位
                        {
                            string flag = "";
                            //修改编辑时间来实现职位刷新
                            flag = RefreshJobAll();
                            Response.Write("{\"message\":\"" + flag + "\"" + ",\"editdate\":\"" + DateTime.Now + "\"" + "}");
                            Response.End();
                        }
                        break;
                    case "pauseJob": //暂停开启职位
                        {
                            zp_ReleaseJobBiz jobBiz = new zp_ReleaseJobBiz();
                            // The job is fetched with the posted rel_id and the session UserID;
                            // zero rows ends with "error" and no update.
                            DataTable dt = jobBiz.GetOneJob(Request.Form["rel_id"], ConvertHelper.ToInt32(SoftClass.Instance.GetByKey("UserID"))).Tables[0];
                            if (dt.Rows.Count==0)
                            {
                                Response.Write("error");
                                return;
                            }
                            // IsLock holds three states: 0 open, 2 paused by the company, 1
                            // offline and not toggleable here; any other value writes nothing.
                            switch (dt.Rows[0]["IsLock"].ToString())
                            {
                                case "0":
                                    //手动暂停
                                    jobBiz.IsLock(Request.Form["rel_id"],"2");
                                    Response.Write("<font color=red>暂停</font>");
                                    break;
                                case "1":
                                    //下线操作，不需要理会是否暂停、开启
                                    Response.Write("error");
                                    break;
                                case "2":
                                    //当前暂停，切换为开启
                                    jobBiz.IsLock(Request.Form["rel_id"],"0");
                                    Response.Write("<font color=Green>正常</font>");
                                    break;
                            }
                        }
                        break;
                }
            }
        }



        #region 批量刷新职位
        /// <summary>
        /// 刷新全部职位
        /// </summary>
        /// <returns></returns>
        private string RefreshJobAll()
        {
            // A true result from ValidateCompanyCook counts as a failed login check, the same case
            // in which the pages redirect to the login form.
            if (ValidatorPage.ValidateCompanyCook("UserID"))
                return "操作失败";
            user_ID = SoftClass.Instance.GetByKey("UserID");
            Mzp_CompanyConfig comModel = Bzp_CompanyConfig.Instance.Get(int.Parse(SoftClass.Instance.GetByKey("UserRole")));
            zp_UserBiz userBiz = new zp_UserBiz();
            zp_User model = userBiz.GetUserAllInfo(user_ID);
            // One day of grace: with the end time 23 hours past, Now minus a day is still earlier
            // and the refresh proceeds; at 25 hours it returns "-1".
            if (DateTime.Now.AddDays(-1) > model.User_EndTim) { return "-1"; }//到期不能批量刷新
            zp_ReleaseJobBiz jobBiz = new zp_ReleaseJobBiz();
            jobBiz.Update_ReleaseEditTimAll(new zp_ReleaseJob { User_ID = Convert.ToInt32(user_ID) });
            return "ok";
        }
      
        #endregion

        #region 单个信息刷新
        /// <summary>
        /// 刷新单个职位
        /// </summary>
        private string RefreshJob()
        {
            if (ValidatorPage.ValidateCompanyCook("UserID"))
                return "刷新失败!";
            user_ID = SoftClass.Instance.GetByKey("UserID");
            Mzp_CompanyConfig comModel = Bzp_CompanyConfig.Instance.Get(int.Parse(SoftClass.Instance.GetByKey("UserRole")));
            zp_UserBiz userBiz = new zp_UserBiz();
            zp_User model = userBiz.GetUserAllInfo(user_ID);
            if (DateTime.Now.AddDays(-1) > model.User_EndTim) { return "-1"; }//到期不能刷新
            zp_ReleaseJob zpReLeJobModel = new zp_ReleaseJob();
            zp_ReleaseJobBiz zpReLeJobBiz = new zp_ReleaseJobBiz();
            zpReLeJobModel.User_ID = Convert.ToInt32(user_ID);
            // jid comes from the form, and int.Parse throws if it is absent or not a whole number.
            zpReLeJobModel.Rel_ID = int.Parse(Request.Form["jid"]);
            zpReLeJobBiz.Update_ReleaseEditTim(zpReLeJobModel);
            return "ok";
        }
        
        //得到刷新后的职位信息
        private zp_ReleaseJob Flag()
        {
            // jid is read from the query string here, not the form; null covers both a missing jid
            // and a lookup whose Rel_ID comes back 0.
            if (Request.QueryString["jid"] != null)
            {
                zp_ReleaseJobBiz zbiz = new zp_ReleaseJobBiz();
                zp_ReleaseJob zpReLeJobModel = new zp_ReleaseJob();
                zpReLeJobModel.User_ID = Convert.ToInt32(SoftClass.Instance.GetByKey("UserID"));
                zpReLeJobModel.Rel_ID = Convert.ToInt32(Request.QueryString["jid"]);
                zp_ReleaseJob z = new zp_ReleaseJob();
                z = zbiz.GetOneReleaseJob(zpReLeJobModel);
                if (z.Rel_ID != 0)
                {
                    return z;
                }
                else
                    return null;
            }
            else
                return null;
        }
        #endregion

        /// <summary>
        /// Set from the session by each refresh method before it is read, so no value carries over
        /// between them.
        /// </summary>
        private string user_ID = "";
    }
}
