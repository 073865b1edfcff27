/*
 * Calls ValidatorPage.CheakAdmin on each load; the page has no other code-behind logic.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Job.Admin
{
    public partial class Right : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin();
        }
    }
}
