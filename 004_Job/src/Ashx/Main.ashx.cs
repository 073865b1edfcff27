/*
 * HTTP handler that picks one of four actions from the MainTy query value and writes the result
 * straight to the response. JobZy builds an HTML table of job categories and wraps it in a JSON
 * string. Email reports whether an address is already registered. JobSort returns the sorts for a
 * posted job id as JSON. ResumeContact returns an HTML fragment with a resume owner's contact
 * details to a logged-in company. That fragment is gated first by membership expiry, then by
 * approval status, and, unless status is "True", by a browse quota that is charged on each view.
 */
using System;
using System.Web;
using System.Net.Mail;
using Job.Common;
using zp_Biz;
using zp_Model;
using System.Data;

namespace Job.Ashx
{
    /// <summary>
    /// Main 的摘要说明
    /// </summary>
    public class Main : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // The content type is set once, before the switch, so it applies to every branch.
            context.Response.ContentType = "text/Json";
            var basicbiz = new BasicTableBiz();

            // A missing or unrecognised MainTy falls through to default, and the response body
            // stays empty.
            switch (context.Request.QueryString["MainTy"])
            {
                case "JobZy":
                    var data = basicbiz.GetJob().Tables["zp_Job"];
                    // The table opens with its first row already started; the loop below closes
                    // and reopens rows.
                    string strWhite = "<table width=\"540\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\"><tr>";
                    // cellCount counts only the cells actually written, while rowCount is the
                    // total row count, including any skipped row.
                    var cellCount = 0; var rowCount = data.Rows.Count;
                    foreach (DataRow item in data.Rows)
                    {
                        // The row whose job_ID is "1" produces no cell and does not advance
                        // cellCount.
                        if (item["job_ID"].ToString() != "1")
                        {
                            cellCount++;
                            // The checkbox and the link both call PopFunSort with the id and the
                            // URL-encoded name; the visible text is HTML-encoded instead.
                            strWhite = strWhite + "<td width=\"200\" align=\"left\"><input type='checkbox' onclick=\"PopFunSort('" + item["job_ID"] + "','" + HttpUtility.UrlEncode(item["job_Name"].ToString()) + "')\"/><a href=\"###\" onclick=\"PopFunSort('" + item["job_ID"] + "','" + HttpUtility.UrlEncode(item["job_Name"].ToString()) + "')\">" + HttpUtility.HtmlEncode(item["job_Name"].ToString()) + "</a></td>";
                        }
                        // A row is closed after every third cell, so the table is three columns
                        // wide.
                        if (cellCount % 3 == 0)
                        {
                            strWhite = strWhite + "</tr>";
                            // Another row is opened only while rows remain. With 7 rows and none
                            // skipped, rows reopen after cells 3 and 6 (7>3, 7>6), and the seventh
                            // cell is left in an open row.
                            if (rowCount > cellCount)
                                strWhite = strWhite + "<tr>";
                        }
                    }
                    // This closes a final partial row. In the 7-row case, 7 % 3 = 1, so one more
                    // closing tag is added.
                    if (cellCount % 3 != 0)
                        strWhite = strWhite + "</tr>";
                    strWhite = strWhite + "</table><br>";
                    // The HTML is serialized as a JSON string value, so its quotes are escaped
                    // inside the list property.
                    context.Response.Write("{\"success\":true,\"list\":" + Newtonsoft.Json.JsonConvert.SerializeObject(strWhite) + "}");
                    break;
                case "Email":
                      // A missing emName becomes an empty string, so User_EmailRepeat still
                      // receives a non-null email.
                      var emName = context.Request.QueryString["emName"] ?? string.Empty;
                      var mzp_User = new zp_User(){User_Email=emName};
                      var user=new zp_UserBiz();
                      // The reply is "1" when User_EmailRepeat returns true and "2" otherwise; the
                      // caller compares against these bare strings.
                      var emsta = user.User_EmailRepeat(mzp_User);
                      if (emsta)
                      {
                          context.Response.Write("1");
                          return;
                      }
                      context.Response.Write("2");
                      break;
                case "JobSort":
                      // Unlike the other inputs here, jobid comes from the posted form rather than
                      // the query string.
                      string jobId = context.Request.Form["jobid"];
                      DataTable jobSorts = basicbiz.GetJobSort(jobId).Tables["zp_JobSort"];

                      // Json.NET turns the DataTable into an array of row objects, one property
                      // per column.
                      context.Response.Write("{\"success\":true,\"list\":" + Newtonsoft.Json.JsonConvert.SerializeObject(jobSorts) + "}");

                    break;
                case "ResumeContact":
                    // Only the exact string "True" selects the branch that does not touch the
                    // browse quota; null or any other value uses the quota.
                    var status = context.Request.Form["status"];
                    var user_id = context.Request.Form["user_id"];
                    // com_id is the viewing company's own user id, read from the stored UserID
                    // key, while user_id is the resume owner.
                    var com_id = SoftClass.Instance.GetByKey("UserID");
                    var res_ID = context.Request.Form["res_ID"]; //被查看的简历ID
                    // When the check returns true, the handler writes a warning and ends the
                    // response before any lookups run.
                    var notLogin = ValidatorPage.ValidateCompanyCook("UserID");
                    if (notLogin)
                    {
                        string err = "<div style=\"color:Red;margin-top:20px;font-size:14px;\">您不是企业用户，或者没有登陆,请登陆企业账号!</div>";
                        context.Response.Clear();
                        context.Response.Write(err);
                        context.Response.End();
                        return;
                    }
                    // nan collects the HTML fragment, and it is what gets written at the end.
                    string nan = "";

                    zp_BasicTableBiz bf = zp_BasicTableBiz.Instance;
                    var mzp_UserBiz = new zp_UserBiz();
                    var userinfoBiz = new zp_UserBasicInfoBiz();
                    var UserBasicInfo = new zp_UserBasicInfo();
                    // The owner's phone numbers, postcode and address come from the basic-info
                    // record, but the email comes from the user record.
                    UserBasicInfo = userinfoBiz.Select_UserBasicInfo(user_id);
                  var  UserMail = mzp_UserBiz.GetUserAllInfo(user_id).User_Email;
                    // count holds the limits configured for the company's role; int.Parse throws
                    // if the stored UserRole value is missing or not numeric.
                    var count = Bzp_CompanyConfig.Instance.Get(int.Parse(SoftClass.Instance.GetByKey("UserRole")));
                    var mzp_company = new zp_Company();
                    var mzp_company_ = new zp_CompanyBiz();
                    mzp_company.User_ID = ConvertHelper.ToInt32(SoftClass.Instance.GetByKey("UserID"));
                    mzp_company = mzp_company_.GetCompany(mzp_company);
                    // userMs is the viewing company's user record and supplies both the expiry
                    // time and the id used for quota lookup.
                    var userMs = mzp_UserBiz.GetUserAllInfo(com_id);
                    // Membership counts as expired only once User_EndTim is more than a day in the
                    // past. At 10:00 on day 5 the cutoff is 10:00 on day 4, so an end time of
                    // 09:00 on day 4 is blocked and 11:00 on day 4 is allowed.
                    if (DateTime.Now.AddDays(-1) > userMs.User_EndTim)
                    {
                        nan = "<div style=\"color:Red;margin-top:20px;font-size:14px;\">对不起,您的会员已经到期,不能查看联系方式,请[<a href=\"#\" style=\"text-decoration:underline;color:#d53b5f\">续费</a>]!</div>";
                        context.Response.Clear();
                        context.Response.Write(nan);
                        context.Response.End();
                    }
                    else if (mzp_company.Status == 0)
                    {
                        // Reached only when membership is current; a company Status of 0 blocks
                        // viewing and ends the response.
                        nan = "<div style=\"color:Red;margin-top:20px;font-size:14px;\">您未通过审核，不能查看简历联系方式!</div>";
                        context.Response.Clear();
                        context.Response.Write(nan);
                        context.Response.End();
                    }
                    else
                    {
                        if (status == "True")  //增值服务
                        {
                            // The first contact line appears only when Con1_ID maps to a non-empty
                            // label; that label lookup runs twice.
                            if (!string.IsNullOrEmpty(bf.GetConName(UserBasicInfo.Con1_ID)))
                                nan = "<div class=\"beijing\"><div class=\"zuo\">" + (bf.GetConName(UserBasicInfo.Con1_ID)) + "：</div><div class=\"you\">" + HttpUtility.HtmlEncode(UserBasicInfo.Ub_ContactNumber1) + "</div></div>";


                            // The email line is always appended, even when the address is empty.
                            nan = nan + " <div class=\"beijing\"><div class=\"zuo\">邮件地址：</div><div class=\"you\">" +
                                      HttpUtility.HtmlEncode(UserMail) + "</div></div>";

                            // The second and third numbers are labelled through Con2_ID1 and
                            // Con2_ID2, and each is added only when the number itself is
                            // non-empty.
                            if (!string.IsNullOrEmpty(UserBasicInfo.Ub_ContactNumber2))
                            {
                                var jjaa = nan;
                                nan = jjaa + " <div class=\"beijing\"><div class=\"zuo\">" +
                                      (bf.GetConName(UserBasicInfo.Con2_ID1)) + "：</div><div class=\"you\">" +
                                      HttpUtility.HtmlEncode(UserBasicInfo.Ub_ContactNumber2) +
                                      "</div></div>";
                            }

                            if (!string.IsNullOrEmpty(UserBasicInfo.Ub_ContactNumber3))
                            {
                                var zz = nan;
                                nan = zz + " <div class=\"beijing\"><div class=\"zuo\">" +
                                      (bf.GetConName(UserBasicInfo.Con2_ID2)) + "：</div><div class=\"you\">" +
                                      HttpUtility.HtmlEncode(UserBasicInfo.Ub_ContactNumber3) +
                                      "</div></div>";
                            }

                            // Postcode and address lines follow the same rule: they are skipped
                            // when empty.
                            if (!string.IsNullOrEmpty(UserBasicInfo.Ub_Postcode))
                            {
                                nan = nan + " <div class=\"beijing\"><div class=\"zuo\">邮政编码：</div>" +
                                "<div class=\"you\">" + HttpUtility.HtmlEncode(UserBasicInfo.Ub_Postcode) +
                                "</div></div>";
                            }

                            if (!string.IsNullOrEmpty(UserBasicInfo.Ub_Address))
                            {
                                nan = nan + " <div class=\"beijing\"><div class=\"zuo\">通讯地址：</div>" +
                                "<div class=\"you\">" + HttpUtility.HtmlEncode(UserBasicInfo.Ub_Address) + "</div></div>";
                            }
                        }
                        else
                        {

                            // u holds this company's used counts, which are compared against the
                            // role's allowed ResumeBrowse.
                            var u = Bzp_RoleIsCount.Instance.Get(userMs.User_ID);
                            // With an allowance of 10, a used count of 10 gets the renewal
                            // message, while 9 proceeds and charges one view.
                            if (u.ResumeBrowse >= count.ResumeBrowse)
                            {
                                // This message does not end the response; it reaches the final
                                // Write like any other fragment.
                                nan = "<div style=\"color:#0065b5;margin-top:20px;font-size:14px;\">对不起,您的简历浏览次数已经使用完,不能查看联系方式,请[<a href=\"#\" style=\"text-decoration:underline;color:#d53b5f\">续费</a>]!</div>";
                            }
                            else
                            {
                                // The view is charged before the details are built, by passing
                                // UpdateCount a model with ResumeBrowse 1 for this company;
                                // int.Parse throws if com_id is missing.
                                var modeinfo = new Mzp_RoleIsCount { ResumeBrowse = 1, user_ID = int.Parse(com_id) };
                                Bzp_RoleIsCount.Instance.UpdateCount(modeinfo); //计入数据库
                                // From here the fragment is built exactly as in the status "True"
                                // branch.
                                if (!string.IsNullOrEmpty(bf.GetConName(UserBasicInfo.Con1_ID)))
                                    nan = "<div class=\"beijing\"><div class=\"zuo\">" + (bf.GetConName(UserBasicInfo.Con1_ID)) + "：</div><div class=\"you\">" + HttpUtility.HtmlEncode(UserBasicInfo.Ub_ContactNumber1) + "</div></div>";


                                nan = nan + " <div class=\"beijing\"><div class=\"zuo\">邮件地址：</div><div class=\"you\">" +
                                      HttpUtility.HtmlEncode(UserMail) +
                                      "</div></div>";
                                if (!string.IsNullOrEmpty(UserBasicInfo.Ub_ContactNumber2))
                                {
                                    var jjaa = nan;
                                    nan = jjaa + " <div class=\"beijing\"><div class=\"zuo\">" +
                                                       (bf.GetConName(UserBasicInfo.Con2_ID1)) + "：</div><div class=\"you\">" +
                                                     HttpUtility.HtmlEncode(UserBasicInfo.Ub_ContactNumber2) +
                                                     "</div></div>";
                                }

                                if (!string.IsNullOrEmpty(UserBasicInfo.Ub_ContactNumber3))
                                {
                                    var zz = nan;
                                    nan = zz + " <div class=\"beijing\"><div class=\"zuo\">" +
                                                       (bf.GetConName(UserBasicInfo.Con2_ID2)) + "：</div><div class=\"you\">" +
                                                     HttpUtility.HtmlEncode(UserBasicInfo.Ub_ContactNumber3) +
                                                     "</div></div>";
                                }

                                if (!string.IsNullOrEmpty(UserBasicInfo.Ub_Postcode))
                                {
                                    nan = nan + " <div class=\"beijing\"><div class=\"zuo\">邮政编码：</div>" +
                                    "<div class=\"you\">" + HttpUtility.HtmlEncode(UserBasicInfo.Ub_Postcode) +
                                    "</div></div>";
                                }

                                if (!string.IsNullOrEmpty(UserBasicInfo.Ub_Address))
                                {
                                    nan = nan + " <div class=\"beijing\"><div class=\"zuo\">通讯地址：</div>" +
                                    "<div class=\"you\">" + HttpUtility.HtmlEncode(UserBasicInfo.Ub_Address) + "</div></div>";
                                }
                                // Only the quota-charging path stores the company and resume ids;
                                // the status "True" path leaves them untouched.
                                SoftClass.Instance.SetByKey("Coms_ID", com_id, 72d);
                                SoftClass.Instance.SetByKey("ress_ID", res_ID, 72d);
                            }
                        }
                        if (string.IsNullOrEmpty(nan)) nan = "该用户没有公开联系方式!";
                        context.Response.Write(nan);
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Returning false means ASP.NET creates a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
