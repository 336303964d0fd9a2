// Stand-in for Microsoft's ReportViewer for WebForms (Microsoft.ReportViewer.WebForms: ReportViewer, LocalReport,
// ReportDataSource), which NuGet does not serve here. There is no RDLC renderer: the viewer shows the report's
// name and each data source the code gives it as a plain HTML table (one column per public property or
// DataTable column), so that the pages that show a report run and show its data.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    public enum ProcessingMode
    {
        Local = 0,
        Remote = 1,
    }

    /// <summary>A named set of rows for a report: an IEnumerable of objects, a DataTable or a DataView.</summary>
    public class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name)
        {
            Name = name;
        }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name]
        {
            get
            {
                foreach (ReportDataSource ds in this)
                {
                    if (string.Equals(ds.Name, name, StringComparison.OrdinalIgnoreCase)) return ds;
                }
                return null;
            }
        }
    }

    /// <summary>The report processed on the web server: its definition path and its data sources.</summary>
    public sealed class LocalReport
    {
        private readonly ReportDataSourceCollection _dataSources = new ReportDataSourceCollection();

        public string ReportPath { get; set; }

        public string DisplayName { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return _dataSources; }
        }

        /// <summary>Version of the data the viewer shows; bumped by Refresh.</summary>
        internal int RefreshCount { get; private set; }

        /// <summary>Asks the viewer to show the current data sources again.</summary>
        public void Refresh()
        {
            // Only a counter is raised here, whereas the real LocalReport.Refresh has the report
            // processed again.
            RefreshCount++;
        }
    }

    [ToolboxData("<{0}:ReportViewer runat=\"server\" />")]
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ReportViewer : WebControl
    {
        private readonly LocalReport _localReport = new LocalReport();

        public ReportViewer() : base(HtmlTextWriterTag.Div)
        {
            ProcessingMode = ProcessingMode.Local;
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public LocalReport LocalReport
        {
            get { return _localReport; }
        }

        public ProcessingMode ProcessingMode { get; set; }

        /// <summary>
        /// The real viewer renders the RDLC layout; this one writes an H3 title and then one plain
        /// table per data source. The title is DisplayName, or else the ReportPath file name
        /// without extension, so "Reports/Sales.rdlc" gives "Sales". The file at ReportPath is
        /// never read.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            string title = _localReport.DisplayName;
            if (string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(_localReport.ReportPath))
                title = Path.GetFileNameWithoutExtension(_localReport.ReportPath);
            if (!string.IsNullOrEmpty(title))
            {
                writer.RenderBeginTag(HtmlTextWriterTag.H3);
                writer.WriteEncodedText(title);
                writer.RenderEndTag();
            }
            foreach (ReportDataSource ds in _localReport.DataSources)
            {
                RenderDataSource(writer, ds);
            }
        }

        private static void RenderDataSource(HtmlTextWriter writer, ReportDataSource ds)
        {
            writer.AddAttribute("data-datasource", ds.Name ?? "");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            object value = ds.Value;
            // Only the first table of a DataSet is shown.
            if (value is DataSet && ((DataSet)value).Tables.Count > 0) value = ((DataSet)value).Tables[0];
            if (value is DataTable) value = ((DataTable)value).DefaultView;
            if (value is DataView)
            {
                DataView view = (DataView)value;
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                foreach (DataColumn col in view.Table.Columns) Cell(writer, HtmlTextWriterTag.Th, col.ColumnName);
                writer.RenderEndTag();
                foreach (DataRowView row in view)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    foreach (DataColumn col in view.Table.Columns) Cell(writer, HtmlTextWriterTag.Td, row[col.ColumnName]);
                    writer.RenderEndTag();
                }
            }
            else if (value is IEnumerable && !(value is string))
            {
                PropertyInfo[] props = null;
                foreach (object item in (IEnumerable)value)
                {
                    if (item == null) continue;
                    if (props == null)
                    {
                        // The columns come from the type of the first non-null item. A later item
                        // of another type gets empty cells for the properties its type lacks, and
                        // a getter that throws gives an empty cell.
                        props = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                        foreach (PropertyInfo p in props)
                        {
                            if (p.GetIndexParameters().Length == 0) Cell(writer, HtmlTextWriterTag.Th, p.Name);
                        }
                        writer.RenderEndTag();
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    foreach (PropertyInfo p in props)
                    {
                        if (p.GetIndexParameters().Length != 0) continue;
                        object cell;
                        try { cell = p.DeclaringType.IsInstanceOfType(item) ? p.GetValue(item, null) : null; }
                        catch (TargetInvocationException) { cell = null; }
                        Cell(writer, HtmlTextWriterTag.Td, cell);
                    }
                    writer.RenderEndTag();
                }
            }
            writer.RenderEndTag();
        }

        private static void Cell(HtmlTextWriter writer, HtmlTextWriterTag tag, object value)
        {
            writer.RenderBeginTag(tag);
            writer.WriteEncodedText(value == null || value is DBNull ? "" : Convert.ToString(value));
            writer.RenderEndTag();
        }
    }
}
