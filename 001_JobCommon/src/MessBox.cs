/*
 * Shows a browser alert by registering a startup script on a Web Forms page, optionally
 * redirecting afterwards.
 */
using System.Web.UI;
using System.Web;

namespace Job.Common
{
    /// <summary>
    /// messages 的摘要说明
    /// </summary>
    public class MessBox
    {
        public static void Alert(string message, string link, Page page)
        {
            message = HttpUtility.HtmlEncode(message);
            string script = "<script type=\"text/javascript\">alert(\"" + message + "\");"
                            + (string.IsNullOrEmpty(link) == true ? "" : "window.location='" + HttpUtility.JavaScriptStringEncode(link) + "';")
                             + "</script>";
            // The fixed key "alert" means only the first Alert call per page type in a request
            // takes effect; later calls are ignored.
            if (!page.ClientScript.IsStartupScriptRegistered(page.GetType(), "alert"))
            {
                page.ClientScript.RegisterStartupScript(page.GetType(), "alert", script);
            }
        }

        public static void Alert(string message, Page page)
        {
            // An empty link leaves out the window.location redirect.
            Alert(message, "", page);
        }
    }
}
