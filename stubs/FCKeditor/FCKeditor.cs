// FCKeditor: a small stand-in written for this project, NOT the original FredCK.FCKeditorV2
// rich-text editor. It is a plain <textarea name="UniqueID"> (no toolbar, no scripts): Value is
// written into it HTML-encoded, and the posted text comes back as Value on postback.
// Width, Height, CssClass and the other WebControl attributes apply to the textarea.
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
    public class FCKeditor : WebControl, IPostBackDataHandler
    {
        string value = "";

        public FCKeditor() : base(HtmlTextWriterTag.Textarea) { }

        /// <summary>The editor's HTML text; never null.</summary>
        public string Value
        {
            get { return value; }
            set { this.value = value ?? ""; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "15");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "80");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // A browser drops one newline right after <textarea>: keep a leading one in Value.
            if (value.StartsWith("\n") || value.StartsWith("\r")) writer.Write("\r\n");
            writer.Write(HttpUtility.HtmlEncode(value));
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == value) return false;
            value = posted;
            return true;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent() { }
    }
}
