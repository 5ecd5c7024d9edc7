using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;
using System.Data;
using Caltavan.SGCPD.DA;
using Caltavan.SGCPD.BL.ReporteDataSetTableAdapters;
using Anthem;

public partial class Reportes_ReporteDocumentosVisor : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The table is read from the session entry "adt" (empty when there is none); the data
            // source name must match the report's dataset.
            DataTable dt = (DataTable)Session["adt"] ?? new DataTable();
             ReportDataSource ds = new ReportDataSource("dsConsultaDoc_SGCPDp_ConsultaDocumentos", dt);
             ReportViewer1.LocalReport.DataSources.Clear();
             ReportViewer1.LocalReport.DataSources.Add(ds);
             // An empty result still renders the report, with the message written ahead of it.
             if (dt.Rows.Count == 0)
             {
                 Response.Write("Sorry, no products under this category!");
             }
             ReportViewer1.LocalReport.Refresh();
        }
    }
}
