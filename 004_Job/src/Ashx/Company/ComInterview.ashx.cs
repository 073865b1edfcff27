/*
 * Handles a company's AJAX requests about interview invitations, chosen by the ver request value:
 * delete one, show one's content, or send a new one. Every branch acts for the company ID that
 * SoftClass returns under UserID. Sending runs a chain of checks and answers with a JSON object
 * whose message is either an explanation or ok. The checks are, in order: a recent invite for the
 * same person and resume, company status, membership expiry, and invitation quota. An email is
 * attempted only after a successful insert.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using Job.Common;
using System.Data;
using zp_Biz;
using zp_Model;

namespace Job.Ashx.Company
{
    public class ComInterview : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            string cID = SoftClass.Instance.GetByKey("UserID").ToString();
            string ver = Request["ver"];
            switch (ver)
            {
                case "deleteInterview":
                    // A missing or empty sd value answers error and deletes nothing; otherwise ok
                    // is written once DeleteInterview returns.
                    if (string.IsNullOrEmpty(Request.QueryString["sd"]))
                    {
                        Response.Write("error");
                        return;
                    }
                    string dm = Request.QueryString["sd"];
                    Bzp_Interview sm = new Bzp_Interview();
                    sm.DeleteInterview(dm, "1", cID);
                    Response.Write("ok");
                    return;

                case "contentShow":
                    Bzp_Interview gm = new Bzp_Interview();
                    // Contents is written only when a row exists and its Company_ID matches cID,
                    // so another company's interview gets an empty reply.
                    DataTable jm = gm.GetDataSet(Request.Form["showid"]).Tables[0];
                    if (jm.Rows.Count > 0 && jm.Rows[0]["Company_ID"].ToString() == cID)
                        Response.Write(jm.Rows[0]["Contents"].ToString());
                    else
                        Response.Write("");
                    return;

                case "comSendInterview":
                    string message = "";
                    // The quota comes from the company configuration keyed by UserRole, and
                    // haveSend counts the invitations this company has already sent, for
                    // comparison below.
                    Mzp_CompanyConfig companyConfig = Bzp_CompanyConfig.Instance.Get(int.Parse(SoftClass.Instance.GetByKey("UserRole")));
                    zp_UserBiz userBiz = new zp_UserBiz();
                    zp_User pm = userBiz.GetUserAllInfo(cID);
                    Bzp_Interview interView = new Bzp_Interview();
                    int haveSend = int.Parse(interView.GetInterviewCount(cID, "1"));
                    var companyBiz = new zp_CompanyBiz().GetCompanyByUserID(cID);

                    // Looks up an earlier invitation from this company to the same person (hidper)
                    // and resume (hidres); if a row exists, CRTime judges its send_Date and a true
                    // result refuses the send.
                    DataSet ds = interView.IsExistInterview(new Mzp_Interview()
                    {
                        Person_ID = ConvertHelper.ToInt32(Request["hidper"]),
                        Company_ID = ConvertHelper.ToInt32(cID),
                        res_ID = ConvertHelper.ToInt32(Request["hidres"])
                    });
                    if (ds.Tables[0].Rows.Count > 0 && interView.CRTime(ds.Tables[0].Rows[0]["send_Date"].ToString()))
                    {
                        message = "24小时内不能重复对同一个职位发送面试邀请!";
                        Response.Clear();
                        Response.Write("{\"message\":\"" + message + "\"}");
                        Response.End();
                        return;
                    }else if(companyBiz.Status==0){
                        message = "您未通过审核，不能发送面试邀请!";
                        Response.Clear();
                        Response.Write("{\"message\":\"" + message + "\"}");
                        Response.End();
                    }
                    else
                    {
                        DateTime time = DateTime.Now;
                        // Membership counts as expired only once User_EndTim is more than a day
                        // past: at 10:00 on the 5th the cutoff is 10:00 on the 4th, so an end of
                        // 09:00 on the 4th is refused and 12:00 on the 4th passes; a null end time
                        // never blocks.
                        time = time.AddDays(-1);
                        if (pm.User_EndTim != null && time > pm.User_EndTim)
                        {
                            message = "您的会员已经到期,不能邀请面试，请续费!";
                            Response.Clear();
                            Response.Write("{\"message\":\"" + message + "\"}");
                            Response.End();
                        }
                        else if (haveSend >= companyConfig.Interview.Value)
                        {
                            message = "您的邀请面试次数已经达到上限,您可以选择升级会员,详情请联系在线客服!";
                            Response.Clear();
                            Response.Write("{\"message\":\"" + message + "\"}");
                            Response.End();
                        }
                        else
                        {
                            string pic = Request.Form["txtInfo"];
                            // A blank or whitespace-only message is replaced by a default naming
                            // the company and the URL-decoded selected job text.
                            if (string.IsNullOrEmpty(pic.Trim()))
                            {
                               
                                string No = companyBiz.Com_Name ;
                                pic = No + ",邀请您参加:<b>\"" + HttpUtility.UrlDecode(Request["selJobTxt"]) + "\"</b>的面试！</b>";
                                
                            }
                            MEmailConfig emailConfigModel = EmailConfig.GetModel();
                            bool state = interView.Insert_Interview(new Mzp_Interview()
                            {
                                Person_ID = ConvertHelper.ToInt32(Request["hidper"]),
                                Company_ID = ConvertHelper.ToInt32(cID),
                                res_ID = ConvertHelper.ToInt32(Request["hidres"]),
                                EndDate = ConvertHelper.ToDateTime(Request.Form["txtEndTime"]),
                                Contents = (pic + emailConfigModel.AppInterviewContent).Replace("\n", "<br />"),
                                Rel_ID = ConvertHelper.ToInt32(Request["selJob"])
                            });
                            if (state)
                            {
                                // Email errors are swallowed so the already successful insert is
                                // still reported as ok.
                                try
                                {
                                    // The recipient is found by the same hidper value used for the
                                    // insert.
                                    string toemail = userBiz.GetUserAllInfo(Request["hidper"]).User_Email; //接受面试者信箱
                                    zp_Model.Mzp_Config m = zp_Biz.Bzp_Config.Instance.GetModelCache();
                                    List<string> lstrMailTo = new List<string>();
                                    lstrMailTo.Add(toemail);
                                    SoftClass.Instance.SendEmail(emailConfigModel.WebEmailName, emailConfigModel.WebEmailPass, emailConfigModel.WebEmailServer, "面试邀请", pic, lstrMailTo, m.WebName);
                                }
                                catch
                                {
                                    //不提示邮件发送出错
                                }
                                message = "ok";
                                Response.Clear();
                                Response.Write("{\"message\":\"" + message + "\"}");
                                Response.End();
                            }
                            else
                            {

                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
