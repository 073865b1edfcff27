/*
 * On the first request, binds DataList1 to the links from Bzp_Link.GetList whose IsIndex is 0.
 * Postbacks do not rebind it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace Job
{
    public partial class LinkList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                zp_Biz.Bzp_Link biz = new zp_Biz.Bzp_Link();
                // Entries with any other IsIndex value are left out.
                var result = from p in biz.GetList()
                             where p.IsIndex == 0
                            select p;
                DataList1.DataSource = result.ToList();
                DataList1.DataBind();
            }
        }
    }
}
