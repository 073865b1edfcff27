/*
 * Admin page that runs the admin check on every load, then sets the embedded Kinds control's
 * TypeName to "News" and its Url to this page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using zp_Model;

namespace Job.Admin.Info
{
    public partial class InfoType : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);

            InfoTypei.TypeName = "News";
            InfoTypei.Url = "InfoType.aspx";
        }
    }
}
