/*
 * Search-bar user control that only declares its JobSearch child control and does nothing on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using zp_Biz;
using zp_Model;
using Job.Common;

namespace Job.UserControl
{
    /// <summary>
    /// 搜索栏目
    /// </summary>
    public partial class Head : System.Web.UI.UserControl
    {
        /// <summary>
        /// Bound to the JobSearch control in the markup, so the markup's id must match this name.
        /// </summary>
        protected JobSearch schControl;
        #region Page Method
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
