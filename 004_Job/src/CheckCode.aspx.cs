/*
 * Draws the check-code image using the session key that the message form reads to verify typed
 * codes.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using Job.Common;

namespace Job
{
    public partial class comm_CheckCode : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CheckCode.DrawImage(4, Config.GetCheckCodeSessionKey()); 
        }
    }
}
