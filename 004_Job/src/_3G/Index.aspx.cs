/*
 * Code-behind for the 3G index page: it only declares the form and the WebTop and WebFoot
 * controls, and its Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Job._3G
{
    public class Index : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected WebTop Head2;
        protected WebFoot button111;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
