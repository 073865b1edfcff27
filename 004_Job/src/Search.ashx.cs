/*
 * Handler that checks whether a username is available. It replies with "Duan" when the trimmed
 * Name is under three characters, "You" when User_Repeat returns true, and "Wu" otherwise; a
 * missing Name counts as empty and so gets "Duan".
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Net.Mail;
using System.Security.Cryptography;
using zp_Biz;
using zp_Model;
using Job.Common;
namespace Job
{
    /// <summary>
    /// Search 的摘要说明
    /// </summary>
    public class Search : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            var userName = context.Request.QueryString["Name"] ?? string.Empty;
                               // Length is measured after trimming, so "ab " counts as 2
                               // characters and gets "Duan".
                               if (userName.Trim().Length < 3)
                               {
                                   context.Response.Write("Duan");
                               }
                               else
                               {
                                  
                                   var modeluser = new zp_User();
                                   // The untrimmed name is what gets checked for repeats.
                                   modeluser.User_Name = userName;
                                   zp_UserBiz userBiz = new zp_UserBiz();
                                   bool taken = userBiz.User_Repeat(modeluser);
                                   if (taken)
                                   {
                                       context.Response.Write("You");

                                   }
                                   else
                                   {
                                       context.Response.Write("Wu");
                                   }
                               }
        }

        /// <summary>
        /// Returning false means a new handler instance serves each request.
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
