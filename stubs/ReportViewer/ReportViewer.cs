// Stand-in for the Microsoft ReportViewer Web Forms control, a report renderer that no package registry
// serves. It renders each data source of the local report as an HTML table under the source's name. When
// the page handles Drillthrough, each row's first value is a link that posts back and raises Drillthrough
// with a report whose one parameter holds that value; that report's data sources are then rendered.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public DataTable Value { get; set; }
    }

    public class ReportParameterInfo
    {
        /// <summary>
        /// Here ReportParameterInfo carries only Values; the library's class also describes the
        /// parameter's name, data type and prompt.
        /// </summary>
        public IList<string> Values { get; } = new List<string>();
    }

    public class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        public ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list) { }
    }

    public abstract class Report
    {
        internal List<ReportParameterInfo> Parameters = new List<ReportParameterInfo>();
        public ReportParameterInfoCollection GetParameters() { return new ReportParameterInfoCollection(Parameters); }
    }

    public class LocalReport : Report
    {
        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();
        /// <summary>
        /// Refresh does nothing in this stub, unlike the library's, which reprocesses the report;
        /// here the data sources are read only when the control renders.
        /// </summary>
        public void Refresh() { }
    }

    public class DrillthroughEventArgs : EventArgs
    {
        public DrillthroughEventArgs(Report report) { Report = report; }
        public Report Report { get; }
    }

    public delegate void DrillthroughEventHandler(object sender, DrillthroughEventArgs e);

    public class ReportViewer : WebControl, IPostBackEventHandler
    {
        public LocalReport LocalReport { get; private set; } = new LocalReport();
        public event DrillthroughEventHandler Drillthrough;

        public void RaisePostBackEvent(string eventArgument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            LocalReport report = new LocalReport();
            ReportParameterInfo parameter = new ReportParameterInfo();
            parameter.Values.Add(eventArgument);
            report.Parameters.Add(parameter);
            Drillthrough?.Invoke(this, new DrillthroughEventArgs(report));
            LocalReport = report;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (ReportDataSource ds in LocalReport.DataSources)
            {
                writer.Write("<h3>" + HttpUtility.HtmlEncode(ds.Name) + "</h3><table border=\"1\"><tr>");
                foreach (DataColumn col in ds.Value.Columns)
                    writer.Write("<th>" + HttpUtility.HtmlEncode(col.ColumnName) + "</th>");
                writer.Write("</tr>");
                foreach (DataRow row in ds.Value.Rows)
                {
                    writer.Write("<tr>");
                    for (int i = 0; i < row.ItemArray.Length; i++)
                    {
                        string text = HttpUtility.HtmlEncode(Convert.ToString(row[i]));
                        if (i == 0 && Drillthrough != null)
                            text = "<a href=\"" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, Convert.ToString(row[i]), true)) + "\">" + text + "</a>";
                        writer.Write("<td>" + text + "</td>");
                    }
                    writer.Write("</tr>");
                }
                writer.Write("</table>");
            }
        }
    }
}
