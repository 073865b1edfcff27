/*
 * Answers a client request, chosen by the ver parameter, with a plain-text reply. Only
 * "rMoreFavorites" is handled, and any other value writes nothing here. That case adds a batch of
 * resumes to the current company's talent pool. It rejects unreviewed companies, expired
 * memberships and full pools with a message. Otherwise it inserts each JSON item from sd and
 * replies "ok".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using zp_Biz;
using Job.Common;
using zp_Model;
using zp_Dao;
using Newtonsoft.Json;
namespace Job.Ashx.Resume
{
    public class ResumeInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string myid = SoftClass.Instance.GetByKey("UserID").ToString();
            string ver = Request["ver"];
            switch (ver)
            {

                case "rMoreFavorites":
                    {

                        string msg = "";
                        // A true result makes the reply "0", and Response.End stops the request
                        // here, so none of the checks below run.
                        if (ValidatorPage.ValidateCompanyCook("UserID"))
                        {
                            Response.Clear();
                            Response.Write("0");
                            Response.End();
                        }
                        Mzp_CompanyConfig companyConfig;
                        // The pool limit comes from the configuration for the user's role, which
                        // is read from SoftClass under "UserRole".
                        companyConfig = Bzp_CompanyConfig.Instance.Get(int.Parse(SoftClass.Instance.GetByKey("UserRole")));

                        zp_UserBiz ubiz = new zp_UserBiz();
                        zp_User user = ubiz.GetUserAllInfo(myid);

                        zp_CompanyResumeBiz biz = new zp_CompanyResumeBiz();
                        DataSet ds = biz.GetCompanyResumeStow(myid);

                        zp_CompanyBiz comb = new zp_CompanyBiz();
                        zp_Company com = new zp_CompanyBiz().GetCompany(new zp_Company { User_ID = ConvertHelper.ToInt32(myid) });
                        // The checks run in order, and the first failure decides the message.
                        // Membership counts as expired only once its end time is more than a day
                        // past: if it ended yesterday at 12:00, a request today at 11:00 passes
                        // and one at 13:00 fails. The pool check passes while the saved rows are
                        // below the limit: 49 of 50 passes, 50 fails.
                        if (com.Status == 0)
                        {
                            msg = "您未通过审核，不能收藏简历!";
                        }
                        else if (DateTime.Now.AddDays(-1) > user.User_EndTim)
                        {
                            msg = "您的会员已经到期,不能收藏简历，请续费!";
                        }
                        else if (!(ds.Tables[0].Rows.Count < companyConfig.TalentPool.Value))
                        {
                            msg = "您的人才库已经达到上限,请升级您的会员!";
                        }
                        else
                        {
                            // Each item supplies only Puser_ID and Res_ID. The user, company, date
                            // and Cr_Stow = 1 are set here.
                            List<zp_CompanyResume> list = JsonConvert.DeserializeObject<List<zp_CompanyResume>>(Request["sd"]);
                            foreach (zp_CompanyResume item in list)
                            {
                                biz.Insert_CompanyResume(new zp_CompanyResume
                                {
                                    User_ID = ConvertHelper.ToInt32(myid),
                                    Cr_Time = DateTime.Now.ToString("yyyy-MM-dd"),
                                    Puser_ID = item.Puser_ID,
                                    Res_ID = item.Res_ID,
                                    Cr_Stow = 1,
                                    Com_ID = com.Com_ID
                                });
                            }
                            msg = "ok";
                        }
                        Response.Clear();
                        Response.Write(msg);
                        Response.End();

                    }
                    break;
            }



        }
    }
}
