/*
 * Admin AJAX endpoint that picks an action from the "ty" query-string value and passes
 * HTML-decoded request values to business-layer objects. Those objects update ads, audit or lock
 * users, set company recommendation flags, list company configurations or change user types. Each
 * handled action replies with a small JSON object carrying a success flag.
 */
using System.Collections.Generic;
using System.Web;
using zp_Biz;
using Newtonsoft.Json;

namespace Job.Admin.Ajax
{
    public class AdminSys : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // The admin check runs before any branch, so every action, including the default, goes
            // through it first.
            ValidatorPage.CheakAdmin();
            context.Response.ContentType = "text/json";
            // A missing or unrecognised ty value falls through to default, which answers success
            // false.
            switch (context.Request.QueryString["ty"])
            {
                //VIP推广
                case "AdStatus":            
                    Bzp_AdManage.Instance.Update(HttpUtility.HtmlDecode(context.Request.Form["id"]), HttpUtility.HtmlDecode(context.Request.Form["s"]));
                    context.Response.Write("{\"success\":true}");
                    break;
                //审核企业
                case "ComAudit":
                    Bzp_User buser = new Bzp_User();
                    // Request["uid"] searches the query string, form, cookies and server
                    // variables, unlike the other branches, which read only Form.
                    buser.UpdateAudit(HttpUtility.HtmlDecode(context.Request["uid"]));
                    context.Response.Write("{\"success\":true}");
                    break;
                //锁定会员
                case "ComStatus":

                    Bzp_User com_bll = new Bzp_User();
                    com_bll.IsLock(HttpUtility.HtmlDecode(context.Request.Form["comid"]), HttpUtility.HtmlDecode(context.Request.Form["coms"]));
                    context.Response.Write("{\"success\":true}");

                    break;
                case "ComTJ":


                    zp_CompanyBiz cbc = new zp_CompanyBiz();
                    cbc.RelTJ(HttpUtility.HtmlDecode(context.Request.Form["tjid"]), HttpUtility.HtmlDecode(context.Request.Form["tjs"]));
                    context.Response.Write("{\"success\":true}");

                    break;
                case "SelectUser":
                    List<zp_Model.Mzp_CompanyConfig> list_cc = Bzp_CompanyConfig.Instance.Get();
                    // The serialized list is spliced into a hand-built envelope, giving
                    // {"success":true,"list":[...]}.
                    context.Response.Write("{\"success\":true,\"list\":" + JsonConvert.SerializeObject(list_cc) + "}");
                    break;

                case "UpUserType":
                    Bzp_User user = new Bzp_User();
                    string idss = HttpUtility.HtmlDecode(context.Request.Form["taguserid"]);
                    string btim = HttpUtility.HtmlDecode(context.Request.Form["btim"]);
                    string etim = HttpUtility.HtmlDecode(context.Request.Form["etim"]);
                    user.Update(idss, HttpUtility.HtmlDecode(context.Request.Form["tags"]), btim, etim);
                    // Runs after the type and date update, on the same id string.
                    Bzp_RoleIsCount.Instance.Update(idss);

                    context.Response.Write("{\"success\":true}");
                    break;
                case "sTUser":
                    break;
                default:
                    context.Response.Write("{\"success\":false}");
                    break;
            }
        }

        public bool IsReusable
        {
            get
            {
                // False makes ASP.NET create a fresh handler instance for each request.
                return false;
            }
        }
    }
}
