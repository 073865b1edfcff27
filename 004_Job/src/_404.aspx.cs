/*
 * Sets the response status to 404 Not Found while the page still renders its content.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Job
{
    public partial class _404 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Status = "404 Not Found";
        }
    }
}
