/*
 * Page that writes a fixed message on every load, telling the visitor the registration has expired
 * and to contact the developer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Job
{
    public class LicenseView : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write("对不起，您的注册信息已经到期，请联系程序开发者!");
        }
    }
}
