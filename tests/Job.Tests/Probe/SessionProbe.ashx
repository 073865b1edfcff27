<%@ WebHandler Language="C#" Class="SessionProbe" %>
// Test-only: test.sh copies this into the test copy of the site. It answers the check code that
// CheckCode.aspx keeps in this session, so a test can fill in the captcha as a reader of the image would.
using System.Web;
using System.Web.SessionState;

public class SessionProbe : IHttpHandler, IRequiresSessionState
{
    public bool IsReusable { get { return false; } }

    public void ProcessRequest(HttpContext context)
    {
        context.Response.Write(context.Session[Job.Common.Config.GetCheckCodeSessionKey()]);
    }
}
