// AspNetPager: a small stand-in written for this project, NOT the original Wuqi.Webdiyer
// AspNetPager control. It has only the members the site's pages use: PageSize, RecordCount,
// CurrentPageIndex, UrlPaging, UrlRewritePattern and the PageChanged event.
//
// Behaviour:
// - PageChanged is raised on the first (non-postback) load of the page, after Page_Load, so
//   pages that bind their list only in PageChanged show their first page; and again when a
//   page link posts back (postback mode).
// - The current page comes from the query string (name "page") on
//   every request in URL mode, and on the first GET in postback mode; in postback mode it is
//   then kept in ViewState and set from the clicked link before PageChanged is raised.
// - URL mode (UrlPaging="true" or a UrlRewritePattern set): links are plain <a href> URLs.
//   With UrlRewritePattern, %name% becomes the current request's query-string value of name
//   and {0} the page number; without it, the current URL with page=N.
//   Postback mode (the default): links call __doPostBack for this control.
// - Nothing is rendered when RecordCount is 0.
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        const int NumericButtons = 10;

        public event EventHandler PageChanged;

        public AspNetPager() : base(HtmlTextWriterTag.Div) { }

        /// <summary>Rows a page; 10 unless set.</summary>
        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
            set { ViewState["PageSize"] = value > 0 ? value : 10; }
        }

        /// <summary>Total number of rows; with PageSize it gives the page count.</summary>
        public int RecordCount
        {
            get { object o = ViewState["RecordCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["RecordCount"] = value < 0 ? 0 : value; }
        }

        /// <summary>The current page, 1-based.</summary>
        public int CurrentPageIndex
        {
            get { object o = ViewState["CurrentPageIndex"]; return o == null ? 1 : (int)o; }
            set { ViewState["CurrentPageIndex"] = value < 1 ? 1 : value; }
        }

        /// <summary>True: the page index travels in the URL and links are plain URLs.</summary>
        public bool UrlPaging
        {
            get { object o = ViewState["UrlPaging"]; return o != null && (bool)o; }
            set { ViewState["UrlPaging"] = value; }
        }

        /// <summary>Link pattern such as "ListPage_%zty%_{0}.html"; setting it implies URL links.</summary>
        public string UrlRewritePattern
        {
            get { return (string)ViewState["UrlRewritePattern"] ?? ""; }
            set { ViewState["UrlRewritePattern"] = value; }
        }

        int PageCount
        {
            get { return RecordCount <= 0 ? 0 : (RecordCount + PageSize - 1) / PageSize; }
        }

        bool UrlMode
        {
            get { return UrlPaging || UrlRewritePattern.Length > 0; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page == null) return;
            // Set here rather than in OnInit so that ViewState tracks (and keeps) the value.
            int n;
            if ((UrlPaging || !Page.IsPostBack)
                && int.TryParse(Page.Request.QueryString["page"], out n))
                CurrentPageIndex = n;
            if (!Page.IsPostBack)
                OnPageChanged(EventArgs.Empty);
        }

        protected virtual void OnPageChanged(EventArgs e)
        {
            EventHandler h = PageChanged;
            if (h != null) h(this, e);
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            int n;
            if (!int.TryParse(eventArgument, out n)) return;
            if (PageCount > 0 && n > PageCount) n = PageCount;
            CurrentPageIndex = n;
            OnPageChanged(EventArgs.Empty);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (PageCount == 0) return;
            base.Render(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount;
            int cur = Math.Min(Math.Max(CurrentPageIndex, 1), count);
            int end = Math.Min(count, Math.Max(cur - NumericButtons / 2, 1) + NumericButtons - 1);
            int start = Math.Max(1, end - NumericButtons + 1);

            RenderLink(writer, 1, "首页", cur > 1);
            RenderLink(writer, cur - 1, "上一页", cur > 1);
            for (int i = start; i <= end; i++)
            {
                if (i == cur) writer.Write("<span class=\"current\">" + i + "</span> ");
                else RenderLink(writer, i, i.ToString(), true);
            }
            RenderLink(writer, cur + 1, "下一页", cur < count);
            RenderLink(writer, count, "尾页", cur < count);
        }

        void RenderLink(HtmlTextWriter writer, int page, string text, bool enabled)
        {
            if (!enabled)
            {
                writer.Write("<span class=\"disabled\">" + text + "</span> ");
                return;
            }
            writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(Href(page)) + "\">" + text + "</a> ");
        }

        string Href(int page)
        {
            string p = page.ToString();
            if (!UrlMode)
                return Page.ClientScript.GetPostBackClientHyperlink(this, p, true);

            HttpRequest req = Page.Request;
            string pattern = UrlRewritePattern;
            if (pattern.Length > 0)
            {
                string url = Regex.Replace(pattern, @"%(\w+)%",
                    m => Uri.EscapeDataString(req.QueryString[m.Groups[1].Value] ?? ""));
                url = url.Replace("{0}", p);
                return url.StartsWith("~") ? ResolveUrl(url) : url;
            }

            // The current URL as the visitor sent it, with this pager's page parameter replaced.
            // Other parameters are kept byte for byte, so their original encoding survives.
            string raw = req.RawUrl;
            int q = raw.IndexOf('?');
            StringBuilder sb = new StringBuilder(q < 0 ? raw : raw.Substring(0, q)).Append('?');
            if (q >= 0)
            {
                foreach (string part in raw.Substring(q + 1).Split('&'))
                {
                    if (part.Length == 0) continue;
                    int eq = part.IndexOf('=');
                    string name = HttpUtility.UrlDecode(eq < 0 ? part : part.Substring(0, eq));
                    if (string.Equals(name, "page", StringComparison.OrdinalIgnoreCase)) continue;
                    sb.Append(part).Append('&');
                }
            }
            return sb.Append("page=").Append(p).ToString();
        }
    }
}
