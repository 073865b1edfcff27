namespace Job
{
    public partial class LinkList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected WebTop Head2;

        protected global::System.Web.UI.WebControls.DataList DataList1;

        protected WebFoot Buttom1;
    }
}
