/*
 * Calls ValidatorPage.CheakAdmin with no arguments on every load of the admin index page.
 */
using System;
using Job.Common;
using zp_Model;
using zp_Biz;

namespace Job.Admin
{
    public partial class Index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin();
        }
    }
}
