/*
 * Code-behind for the ComSearchTop user control; Page_Load is empty, so it runs no server-side
 * logic here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Job.UserControl
{
    public partial class ComSearchTop : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
