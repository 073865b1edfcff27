/*
 * Code-behind for the personal login page: it declares a footer control field typed from the
 * Company user controls, and its Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Job.Personal
{
    public class Personal_Login : System.Web.UI.Page
    {
        protected global::Job.Company.UserControl.Bottom buttomn;

        //********************加载方法***********************
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}
