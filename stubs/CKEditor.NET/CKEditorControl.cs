// Stand-in for CKEditor.NET's CKEditorControl (NuGet does not serve CKEditor.NET here).
// A WebForms control that renders a plain <textarea> holding the HTML text and reads it back on postback, so that
// Text round-trips like the rich text editor's does; no editor script is loaded.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CKEditor.NET
{
    [ToolboxData("<{0}:CKEditorControl runat=\"server\"></{0}:CKEditorControl>")]
    [ParseChildren(true, "Text")]
    [ValidationProperty("Text")]
    public class CKEditorControl : WebControl, IPostBackDataHandler
    {
        public CKEditorControl() : base(HtmlTextWriterTag.Textarea)
        {
        }

        /// <summary>The editor's HTML.</summary>
        [DefaultValue("")]
        [PersistenceMode(PersistenceMode.EncodedInnerDefaultProperty)]
        public string Text
        {
            get { object o = ViewState["Text"]; return o == null ? string.Empty : (string)o; }
            set { ViewState["Text"] = value; }
        }

        public event EventHandler TextChanged;

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
            if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "10");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "80");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // A textarea's first newline is dropped by browsers: write one so that a leading newline survives.
            writer.WriteLine();
            writer.WriteEncodedText(Text);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || !Enabled) return false;
            if (posted == Text) return false;
            Text = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
            EventHandler handler = TextChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
