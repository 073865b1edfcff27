/*
 * User control with an empty load handler, so everything it displays comes from its markup alone.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Job.Personal.UserControl
{
    /// <summary>
    /// 个人中心首页关注企业,模板方式创建显示
    /// <remarks>
    /// 详细可参考开发文档
    /// </remarks>
    /// </summary>
    public partial class Index_Attention : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
