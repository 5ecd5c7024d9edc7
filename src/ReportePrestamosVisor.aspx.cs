/*
 * Shows a local report bound to a DataTable that another page leaves in the session key "adt2". A
 * drillthrough loads the assignments of the record whose id comes from the target report's
 * parameters and binds them to the drillthrough report.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data; 

public partial class Reportes_ReportePrestamosVisor : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
        
            // A missing session entry falls back to an empty table, so the viewer still renders.
            System.Data.DataTable dtSource = (DataTable)Session["adt2"] ?? new DataTable();


            // This name must match the dataset name in the report definition, or the report finds
            // no data.
            Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("dsConsultaPrest_SGCPDp_ConsultarPrestamos", dtSource);



            ReportViewer1.LocalReport.DataSources.Clear();
            ReportViewer1.LocalReport.DataSources.Add(rds);

            if (dtSource.Rows.Count == 0)
            {

                Response.Write("Sorry, no products under this category!");
            }
            ReportViewer1.LocalReport.Refresh();
        }
     
    }

    public void ReportViewer1_Drillthrough(Object sender, Microsoft.Reporting.WebForms.DrillthroughEventArgs e)
    {
        
        Microsoft.Reporting.WebForms.ReportParameterInfoCollection parameters = e.Report.GetParameters();
        Int32 id = 0;

        // id ends up as the first value of the last parameter. With a single parameter, that is
        // its only value.
        foreach (Microsoft.Reporting.WebForms.ReportParameterInfo parameter in parameters)
        {
            id = Convert.ToInt32(parameter.Values[0]);
        }
        Microsoft.Reporting.WebForms.LocalReport localReport = (Microsoft.Reporting.WebForms.LocalReport)e.Report;
       System.Data.DataTable dtable = new Caltavan.SGCPD.BL.AsignacionBL().ConsultarAsignaciones(id);
        Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource("dsConsultaPrest_SGCPDp_ConsultarAsignaciones", dtable);
        // Clears the drillthrough report's data sources first, so only the assignments table
        // remains bound.
        localReport.DataSources.Clear();
        localReport.DataSources.Add(rds);
        localReport.Refresh();

    }
    
}
