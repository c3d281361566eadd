// Stand-in for DevExpress.Web.ASPxEditors: label, memo, button and combo box, on ASP.NET's own controls.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxEditors
{
    /// <summary>
    /// A plain ASP.NET label here, with no ClientInstanceName and no client object, both of which
    /// DevExpress's label has.
    /// </summary>
    public class ASPxLabel : Label
    {
    }

    public class ASPxButton : Button
    {
    }

    public class ASPxMemo : TextBox
    {
        public string ClientInstanceName { get; set; }

        public ASPxMemo()
        {
            TextMode = TextBoxMode.MultiLine;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            DevExpress.Web.ClientScript.Register(this, ClientInstanceName, "dx.editor('" + ClientID + "')");
        }
    }

    public class ListEditItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public ListEditItem()
        {
        }

        public ListEditItem(string text, object value)
        {
            Text = text;
            Value = value;
        }
    }

    public class ListEditItemCollection : List<ListEditItem>
    {
        public ListEditItem Add(string text, object value)
        {
            ListEditItem item = new ListEditItem(text, value);
            Add(item);
            return item;
        }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class ASPxComboBox : WebControl, IPostBackDataHandler
    {
        private readonly ListEditItemCollection items = new ListEditItemCollection();

        public string ClientInstanceName { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ListEditItemCollection Items
        {
            get { return items; }
        }

        public int SelectedIndex
        {
            get { object index = ViewState["SelectedIndex"]; return index == null ? -1 : (int)index; }
            set { ViewState["SelectedIndex"] = value; }
        }

        public ListEditItem SelectedItem
        {
            get { return SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex] : null; }
        }

        protected override object SaveViewState()
        {
            string[] texts = items.ConvertAll(i => i.Text).ToArray();
            // Values come back from view state as strings, so after a postback SelectedItem.Value
            // is a string; DevExpress converts item values to the combo box's ValueType.
            string[] values = items.ConvertAll(i => Convert.ToString(i.Value)).ToArray();
            return new Triplet(base.SaveViewState(), texts, values);
        }

        protected override void LoadViewState(object savedState)
        {
            Triplet state = (Triplet)savedState;
            base.LoadViewState(state.First);
            string[] texts = (string[])state.Second;
            string[] values = (string[])state.Third;
            items.Clear();
            for (int i = 0; i < texts.Length; i++)
                items.Add(texts[i], values[i]);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int index = items.FindIndex(i => Convert.ToString(i.Value) == postCollection[postDataKey]);
            if (index == SelectedIndex)
                return false;
            SelectedIndex = index;
            return true;
        }

        /// <summary>
        /// Empty, so a changed selection raises no event here; DevExpress's combo box raises
        /// SelectedIndexChanged.
        /// </summary>
        public void RaisePostDataChangedEvent()
        {
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            DevExpress.Web.ClientScript.Register(this, ClientInstanceName, "dx.editor('" + ClientID + "')");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            for (int i = 0; i < items.Count; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, Convert.ToString(items[i].Value));
                if (i == SelectedIndex)
                    writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(items[i].Text ?? "");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
