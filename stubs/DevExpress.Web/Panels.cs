// Stand-in for DevExpress.Web.ASPxPopupControl and DevExpress.Web.ASPxLoadingPanel: panels that the
// page's script shows and hides; the popup keeps its state across postbacks in a hidden field.
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxPopupControl
{
    public class PopupControlContentControl : Control
    {
    }

    [ParseChildren(true), PersistChildren(false)]
    public class ASPxPopupControl : WebControl
    {
        private readonly List<PopupControlContentControl> contentCollection = new List<PopupControlContentControl>();

        public string ClientInstanceName { get; set; }
        public string HeaderText { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<PopupControlContentControl> ContentCollection
        {
            get { return contentCollection; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            foreach (PopupControlContentControl content in contentCollection)
                Controls.Add(content);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            DevExpress.Web.ClientScript.Register(this, ClientInstanceName, "dx.panel('" + ClientID + "')");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // There is no ShowOnPageLoad here, unlike DevExpress's popup. The popup starts hidden
            // on a first request, and afterwards it shows as the client last left it.
            bool shown = Page.Request.Form[UniqueID + "$v"] == "1";
            writer.Write("<div id=\"{0}\" style=\"display:{1};position:fixed;top:5%;left:5%;right:5%;max-height:90%;overflow:auto;background:#fff;border:1px solid #888;padding:8px;z-index:10\">",
                ClientID, shown ? "block" : "none");
            writer.Write("<div><b>{0}</b> <a href=\"javascript:void(0)\" onclick=\"window['{1}'].Hide()\">[x]</a></div>",
                Page.Server.HtmlEncode(HeaderText), DevExpress.Web.ClientScript.Name(this, ClientInstanceName));
            RenderChildren(writer);
            writer.Write("<input type=\"hidden\" id=\"{0}_v\" name=\"{1}$v\" value=\"{2}\" /></div>", ClientID, UniqueID, shown ? "1" : "");
        }
    }
}

namespace DevExpress.Web.ASPxLoadingPanel
{
    public class ASPxLoadingPanel : WebControl
    {
        public string ClientInstanceName { get; set; }
        public string Text { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            DevExpress.Web.ClientScript.Register(this, ClientInstanceName, "dx.panel('" + ClientID + "')");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Only the text is rendered. DevExpress's loading panel also shows a loading image.
            writer.Write("<div id=\"{0}\" style=\"display:none;position:fixed;top:40%;left:40%;background:#ffd;border:1px solid #888;padding:8px;z-index:20\">{1}</div>",
                ClientID, Page.Server.HtmlEncode(Text));
        }
    }
}
