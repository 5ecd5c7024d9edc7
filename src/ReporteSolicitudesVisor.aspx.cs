using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;
using System.Data;
using Caltavan.SGCPD.DA;
using Caltavan.SGCPD.BL.ReporteDataSetTableAdapters;
using Anthem;
using Caltavan.SGCPD.BL;
using Caltavan.SGCPD.BE;

public partial class Reportes_ReporteSolicitudesVisor : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            // The table comes from the session entry written by the requests page's export (empty
            // when there is none); the data source name must match the dataset name in the report
            // definition.
            DataTable dt = (DataTable)Session["adt1"] ?? new DataTable();
            ReportDataSource ds = new ReportDataSource("dsConsultaSol_SGCPDp_ConsultaSolicitudes", dt);
            ReportViewer1.LocalReport.DataSources.Clear();
            ReportViewer1.LocalReport.DataSources.Add(ds);
            // When there are no rows, the message is written into the response alongside the empty
            // report.
            if (dt.Rows.Count == 0)
            {
                Response.Write("Sorry, no products under this category!");
                
            }
            ReportViewer1.LocalReport.Refresh();
            
        }

    }
}
