/*
 * Error page for the personal section whose code-behind does nothing; it only declares the Head
 * and Buttom controls that the markup places.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Job.Personal
{
    public class Personal_Error : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Head Head2;
        protected Buttom Buttom1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
