// Stand-in for CKEditor.NET's CKEditorControl (NuGet does not serve CKEditor.NET here).
// A WebForms control that renders a plain <textarea> holding the HTML text and reads it back on postback, so that
// Text round-trips like the rich text editor's does; no editor script is loaded.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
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

        /// <summary>Name of the hidden field the submit script sets to "1" when it has encoded the text.</summary>
        private string EncodedFlagName
        {
            get { return UniqueID + "$encoded"; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page == null) return;
            string script =
                "(function(){var t=document.getElementById('" + ClientID + "');" +
                "var f=document.getElementsByName('" + EncodedFlagName + "')[0];" +
                "if(t&&f&&f.value!=='1'){t.value=t.value.replace(/&/g,'&amp;').replace(/</g,'&lt;').replace(/>/g,'&gt;');f.value='1';}})();";
            Page.ClientScript.RegisterOnSubmitStatement(typeof(CKEditorControl), "CKEditorEncode:" + ClientID, script);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, EncodedFlagName);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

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
            if (postCollection[EncodedFlagName] == "1") posted = HttpUtility.HtmlDecode(posted);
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
