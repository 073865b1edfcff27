/*
 * Page class whose Page_Load handler is empty, so loading it does nothing beyond the standard
 * ASP.NET page lifecycle.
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
    /// <summary>
    /// 登陆panel页面
    /// </summary>
    public class LoginPanel:System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
           
        }
    }
}
