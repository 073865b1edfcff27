/*
 * User control whose Page_Load is empty, so its code-behind adds nothing on load.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Job.UserControl
{
    public partial class JobSearch : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
