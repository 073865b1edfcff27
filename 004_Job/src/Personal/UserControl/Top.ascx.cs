/*
 * Code-behind for the personal area's top user control; its load handler does nothing.
 */
using System;
using Job.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Job.Personal.UserControl
{
    public partial class Top : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
