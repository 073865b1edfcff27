/*
 * Admin page for recruitment types: after ValidatorPage.CheakAdmin checks the raw URL, it points
 * the Kinds control InfoType at the Recruitment type name and this page's URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using zp_Biz;
using Job.Common;
using zp_Model;

namespace Job.Admin.Recruitment
{
    public class ZpType : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Kinds InfoType;

        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);

            InfoType.TypeName = "Recruitment";
            InfoType.Url = "ZpType.aspx";
        }
    }
}
