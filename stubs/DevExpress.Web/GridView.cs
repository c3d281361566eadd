// Stand-in for DevExpress.Web.ASPxGridView: a grid that shows its bound table with the columns of
// its markup, filters it, expands detail rows with the markup's template and raises CustomCallback
// for the client's PerformCallback (a postback of the page).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxGridView
{
    public class ASPxGridViewCustomCallbackEventArgs : EventArgs
    {
        public ASPxGridViewCustomCallbackEventArgs(string parameters)
        {
            Parameters = parameters;
        }

        public string Parameters { get; private set; }
    }

    public delegate void ASPxGridViewCustomCallbackEventHandler(object sender, ASPxGridViewCustomCallbackEventArgs e);

    [ParseChildren(true)]
    public class GridViewDataColumn
    {
        public GridViewDataColumn()
        {
            Visible = true;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridViewDataItemTemplateContainer))]
        public ITemplate DataItemTemplate { get; set; }
    }

    public class GridViewDataTextColumn : GridViewDataColumn
    {
    }

    public class GridViewDataBinaryImageColumn : GridViewDataColumn
    {
    }

    public class GridViewColumnCollection : List<GridViewDataColumn>
    {
        public GridViewDataColumn this[string fieldName]
        {
            get { return Find(c => c.FieldName == fieldName); }
        }
    }

    public class ASPxGridViewDetailSettings
    {
        public bool ShowDetailRow { get; set; }
    }

    [ParseChildren(true)]
    public class GridViewTemplates
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridViewDetailRowTemplateContainer))]
        public ITemplate DetailRow { get; set; }
    }

    public class GridViewDataItemTemplateContainer : Control, IDataItemContainer
    {
        public GridViewDataItemTemplateContainer(object dataItem, int index)
        {
            DataItem = dataItem;
            DataItemIndex = index;
        }

        public object DataItem { get; private set; }
        public int DataItemIndex { get; private set; }
        public int DisplayIndex { get { return DataItemIndex; } }
    }

    public class GridViewDetailRowTemplateContainer : GridViewDataItemTemplateContainer
    {
        public GridViewDetailRowTemplateContainer(object dataItem, int index, object keyValue) : base(dataItem, index)
        {
            KeyValue = keyValue;
        }

        public object KeyValue { get; private set; }
    }

    public class GridViewDetailRows
    {
        private readonly ASPxGridView grid;

        internal GridViewDetailRows(ASPxGridView grid)
        {
            this.grid = grid;
        }

        public void CollapseAllRows()
        {
            grid.ExpandedKeys.Clear();
        }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class ASPxGridView : WebControl, INamingContainer, IPostBackEventHandler
    {
        private readonly GridViewColumnCollection columns = new GridViewColumnCollection();
        private readonly ASPxGridViewDetailSettings settingsDetail = new ASPxGridViewDetailSettings();
        private readonly GridViewTemplates templates = new GridViewTemplates();
        private readonly Dictionary<string, object> jsProperties = new Dictionary<string, object>();
        // the instantiated templates of the shown rows: by row and column, and by row and null for the detail row
        private readonly Dictionary<Tuple<DataRowView, GridViewDataColumn>, Control> templated = new Dictionary<Tuple<DataRowView, GridViewDataColumn>, Control>();
        private DataTable data;
        private DataView shownRows = new DataView();

        public event ASPxGridViewCustomCallbackEventHandler CustomCallback;
        public event EventHandler BeforePerformDataSelect;

        public object DataSource { get; set; }
        public string KeyFieldName { get; set; }
        public string ClientInstanceName { get; set; }

        public Dictionary<string, object> JSProperties
        {
            get { return jsProperties; }
        }

        public string FilterExpression
        {
            get { return (string)ViewState["FilterExpression"] ?? string.Empty; }
            set { ViewState["FilterExpression"] = value; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewColumnCollection Columns
        {
            get { return columns; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ASPxGridViewDetailSettings SettingsDetail
        {
            get { return settingsDetail; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewTemplates Templates
        {
            get { return templates; }
        }

        public GridViewDetailRows DetailRows
        {
            get { return new GridViewDetailRows(this); }
        }

        internal ArrayList ExpandedKeys
        {
            get
            {
                if (ViewState["ExpandedKeys"] == null)
                    ViewState["ExpandedKeys"] = new ArrayList();
                return (ArrayList)ViewState["ExpandedKeys"];
            }
        }

        public override void DataBind()
        {
            if (BeforePerformDataSelect != null)
                BeforePerformDataSelect(this, EventArgs.Empty);
            // Only a DataTable is taken here, and any other DataSource leaves the grid with no
            // rows. DevExpress binds any list or enumerable source.
            data = DataSource as DataTable;
        }

        /// <summary>The key of the master row whose detail row holds this grid.</summary>
        public object GetMasterRowKeyValue()
        {
            Control parent = Parent;
            while (parent != null && !(parent is GridViewDetailRowTemplateContainer))
                parent = parent.Parent;
            return parent == null ? null : ((GridViewDetailRowTemplateContainer)parent).KeyValue;
        }

        /// <summary>The bound rows that pass FilterExpression, StartsWith([Field], 'text') read as a LIKE.</summary>
        internal DataView VisibleRows()
        {
            // Only StartsWith is translated. The rest of the expression goes to DataView's own
            // filter syntax, not DevExpress's criteria language, so other criteria functions and
            // operators are not read as DevExpress reads them.
            string filter = Regex.Replace(FilterExpression, @"StartsWith\(\[(\w+)\],\s*'([^']*)'\)", "[$1] LIKE '$2*'");
            return data == null ? new DataView() : new DataView(data, filter, null, DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Both the custom callback and the detail toggle arrive here as a full postback, so the
        /// whole page runs and renders again. DevExpress handles them as callbacks that re-render
        /// only the grid.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            string argument = eventArgument.Substring(1);
            if (eventArgument[0] == 'C' && CustomCallback != null)
                CustomCallback(this, new ASPxGridViewCustomCallbackEventArgs(argument));
            if (eventArgument[0] == 'E' && !ExpandedKeys.Contains(argument))
                ExpandedKeys.Add(argument);
            else if (eventArgument[0] == 'E')
                ExpandedKeys.Remove(argument);
        }

        private bool HasDetailRow
        {
            get { return SettingsDetail.ShowDetailRow && Templates.DetailRow != null; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Controls.Clear();
            templated.Clear();
            int index = 0;
            shownRows = VisibleRows();
            foreach (DataRowView row in shownRows)
            {
                foreach (GridViewDataColumn column in columns)
                {
                    if (column.DataItemTemplate != null && column.Visible)
                        templated[Tuple.Create(row, column)] = AddTemplate(column.DataItemTemplate, new GridViewDataItemTemplateContainer(row, index));
                }
                object key = row[KeyFieldName];
                if (HasDetailRow && ExpandedKeys.Contains(key.ToString()))
                    templated[Tuple.Create(row, (GridViewDataColumn)null)] = AddTemplate(Templates.DetailRow, new GridViewDetailRowTemplateContainer(row, index, key));
                index++;
            }
            string properties = new JavaScriptSerializer().Serialize(jsProperties);
            DevExpress.Web.ClientScript.Register(this, ClientInstanceName, "dx.grid('" + UniqueID + "', " + properties + ")");
            Page.ClientScript.GetPostBackEventReference(this, string.Empty);
        }

        private Control AddTemplate(ITemplate template, GridViewDataItemTemplateContainer container)
        {
            template.InstantiateIn(container);
            container.EnableViewState = false;
            Controls.Add(container);
            container.DataBind();
            return container;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            List<GridViewDataColumn> shown = columns.FindAll(c => c.Visible);
            writer.Write("<table id=\"{0}\" border=\"1\" cellspacing=\"0\" cellpadding=\"3\"><tr>", ClientID);
            if (HasDetailRow)
                writer.Write("<th></th>");
            foreach (GridViewDataColumn column in shown)
                writer.Write("<th>{0}</th>", Page.Server.HtmlEncode(column.Caption ?? column.FieldName));
            writer.Write("</tr>");
            // Every filtered row is rendered on one page. DevExpress's grid pages its rows, ten to
            // a page by default.
            foreach (DataRowView row in shownRows)
            {
                string key = Convert.ToString(row[KeyFieldName]);
                writer.Write("<tr data-key=\"{0}\">", Page.Server.HtmlEncode(key));
                Control detail;
                templated.TryGetValue(Tuple.Create(row, (GridViewDataColumn)null), out detail);
                if (HasDetailRow)
                    writer.Write("<td><a href=\"{0}\">{1}</a></td>", Page.Server.HtmlEncode(Page.ClientScript.GetPostBackClientHyperlink(this, "E" + key)), detail == null ? "+" : "-");
                foreach (GridViewDataColumn column in shown)
                {
                    writer.Write("<td>");
                    object value = column.FieldName == null ? null : row[column.FieldName];
                    if (column.DataItemTemplate != null)
                        templated[Tuple.Create(row, column)].RenderControl(writer);
                    else if (value is byte[])
                        writer.Write("<img src=\"data:image/png;base64,{0}\" />", Convert.ToBase64String((byte[])value));
                    else
                        writer.WriteEncodedText(Convert.ToString(value));
                    writer.Write("</td>");
                }
                writer.Write("</tr>");
                if (detail != null)
                {
                    writer.Write("<tr><td colspan=\"{0}\">", shown.Count + 1);
                    detail.RenderControl(writer);
                    writer.Write("</td></tr>");
                }
            }
            writer.Write("</table>");
        }
    }
}
