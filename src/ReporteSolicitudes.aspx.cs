/*
 * Requests report page. Each request checks access. The first load fills the archive, user and
 * status dropdowns and always loads the grid. Search and paging call CargarData, which builds a
 * SolicitudFiltro and binds the query result. Export runs the same query, stores the table in
 * session entry "adt1" (which ReporteSolicitudesVisor reads) and opens that viewer through a
 * startup script.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.BL;
using Caltavan.Comun.BL;
using Caltavan.SGCPD.BL.ReporteDataSetTableAdapters;
using Caltavan.Comun.BL.MantenimientoTableAdapters;
using Caltavan.Comun.BE;
using Anthem;
public partial class ReporteSolicitudes_Form : System.Web.UI.Page
{
    #region Properties
    private DocumentosArchivoBL objDocumentosArchivoBL;
    #endregion

   

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // Access is checked on every request, postbacks included, before anything is loaded.
        Util.ValidarUsuarioAcceso("ReporteSolicitudes.aspx");
        Master.SetMapPath("Consultas y Reportes > Solicitudes");
        objDocumentosArchivoBL = new DocumentosArchivoBL();
        if (!IsPostBack)
        {
            CargarCombos();
            CargarData();
        }
    }
    public void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        // SelectedValue is the row's data key; cell 10 holds the temporary id that is sent as
        // IdTemp.
        string idDocumento = gvw_Datos.SelectedValue.ToString();
        string idDocumentoTemp = gvw_Datos.SelectedRow.Cells[10].Text;
        Response.Redirect("RegistrarDocumentos.aspx?Id=" + idDocumento + "&IdTemp=" + idDocumentoTemp);
    }
    public void gvw_Datos_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        // The rows are not kept between requests, so after the page index changes the query runs
        // again with the current filters.
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
        
    }
    #endregion
   
    #region Methods
    private void CargarCombos()
    {
        CargarArchivo();
        CargarUsuario();
        CargarEstado();
    }
    private void CargarUsuario() 
    {

        List<Caltavan.Comun.BE.Usuarios> listaUsuarios = new Caltavan.Comun.BL.UsuariosBL().ListarUsuarios();
        this.ddlUsuario.DataSource = listaUsuarios;
        this.ddlUsuario.DataTextField = "Nombre";
        this.ddlUsuario.DataValueField = "IdUsuario";
        this.ddlUsuario.DataBind();
        Util.AgregarSeleccione(ddlUsuario, "<Todos>", "0");

    }
    private void CargarEstado()
    {

        // Status options are parameters of type Documento_Solicitud; "Valor" becomes the status id
        // in the filter.
        List<Caltavan.SGCPD.BE.Parametros> listado = new Caltavan.SGCPD.BL.ParametrosBL().ListarParametrosxTipo(TipoParametro.Documento_Solicitud.ToString());
        this.ddlEstado.DataSource = listado;
        this.ddlEstado.DataTextField = "Descripcion";
        this.ddlEstado.DataValueField = "Valor";
        this.ddlEstado.DataBind();
        Util.AgregarSeleccione(ddlEstado, "<Todos>", "0");
    }
    private void CargarArchivo()
    {
        List<Caltavan.SGCPD.BE.MaeArchivo> lista = new MaeArchivoBL().ListarMaeArchivo();
        this.ddlArchivo.DataSource = lista;
        this.ddlArchivo.DataTextField = "Descripcion";
        this.ddlArchivo.DataValueField = "IdArchivo";
        this.ddlArchivo.DataBind();
        Util.AgregarSeleccione(ddlArchivo, "<Todos>", "0");

    }
    public void gvw_Datos_RowCreated(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
        {
            // Column 0 is rendered with display:none on both the header and the data rows, so the
            // columns still line up.
            e.Row.Cells[0].Style.Add(HtmlTextWriterStyle.Display, "none");
        }        
    }    
    private void CargarData()
    {
        SolicitudFiltro objSolicitudFiltro = new SolicitudFiltro();
        objSolicitudFiltro.IdArchivo = Convert.ToInt32(ddlArchivo.SelectedValue);
        // An empty box leaves that side of the range open (end becomes DateTime.MaxValue, start
        // becomes DateTime.MinValue). Text that is not a date shows a message and nothing is
        // loaded.
        if (!Util.FechasValidas(this, txtFechaInicio, txtFechaFin))
            return;
        // Convert.ToDateTime uses the current culture, the same one the calendars use when they
        // fill the boxes.
        objSolicitudFiltro.FechaFin = txtFechaFin.Text.Equals(string.Empty) ? DateTime.MaxValue : Convert.ToDateTime(txtFechaFin.Text);
        objSolicitudFiltro.FechaInicio = txtFechaInicio.Text.Equals(string.Empty) ? DateTime.MinValue : Convert.ToDateTime(txtFechaInicio.Text);
        objSolicitudFiltro.IdEstado = Convert.ToInt32(ddlEstado.SelectedValue);
        objSolicitudFiltro.IdUsuario = Convert.ToInt32(ddlUsuario.SelectedValue);

        SolicitudBL objSolicitudBL = new SolicitudBL();
        // Binding keeps the current PageIndex, even when the new result is shorter.
        gvw_Datos.DataSource = objSolicitudBL.ConsultaSolicitudes(objSolicitudFiltro);
        gvw_Datos.DataBind();
    }
    protected void ddlGerencia_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    #endregion

    

    
    protected void btnNuevo_Click(object sender, EventArgs e)
    {
        // Opens the registration page without an Id.
        Response.Redirect("RegistrarDocumentos.aspx");
    }
    protected void btnBuscar_Click2(object sender, EventArgs e)
    {
        CargarData();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Toggles the start-date calendar; Calendar1 fills txtFechaInicio and Calendar2 fills
        // txtFechaFin.
        if (Calendar1.Visible)
        {
            Calendar1.Visible = false;
        }
        else
            Calendar1.Visible = true;
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        if (Calendar2.Visible)
        {
            Calendar2.Visible = false;
        }
        else
            Calendar2.Visible = true;
    }

    protected void Calendar1_SelectionChanged(object sender, EventArgs e)
    {
        // The date text is flagged for Anthem so it shows in the browser after the callback, and
        // the calendar then hides.
        txtFechaInicio.Text = Calendar1.SelectedDate.ToShortDateString();
        txtFechaInicio.UpdateAfterCallBack = true;
        Calendar1.Visible = false;
    }
    protected void Calendar2_SelectionChanged(object sender, EventArgs e)
    {
        txtFechaFin.Text = Calendar2.SelectedDate.ToShortDateString();
        txtFechaFin.UpdateAfterCallBack = true;
        Calendar2.Visible = false;
    }
    protected void btnExportar_Click2(object sender, EventArgs e)
    {
        // Builds the same filter as CargarData, so both must change together or the export will
        // not match the grid.
        SolicitudFiltro objSolicitudFiltro = new SolicitudFiltro();
        objSolicitudFiltro.IdArchivo = Convert.ToInt32(ddlArchivo.SelectedValue);
        if (!Util.FechasValidas(this, txtFechaInicio, txtFechaFin))
            return;
        objSolicitudFiltro.FechaFin = txtFechaFin.Text.Equals(string.Empty) ? DateTime.MaxValue : Convert.ToDateTime(txtFechaFin.Text);
        objSolicitudFiltro.FechaInicio = txtFechaInicio.Text.Equals(string.Empty) ? DateTime.MinValue : Convert.ToDateTime(txtFechaInicio.Text);
        objSolicitudFiltro.IdEstado = Convert.ToInt32(ddlEstado.SelectedValue);
        objSolicitudFiltro.IdUsuario = Convert.ToInt32(ddlUsuario.SelectedValue);


        SolicitudBL objSolicitudBL = new SolicitudBL();
        // ReporteSolicitudesVisor reads this entry, and an empty table is used there when it is
        // missing.
        Session["adt1"] = objSolicitudBL.ConsultaSolicitudes(objSolicitudFiltro);                

        // abrirVisor is a client function run when the callback response arrives; it opens the
        // viewer page, which then binds the stored table.
        Anthem.Manager.RegisterStartupScript(this.GetType(), "pop", "abrirVisor('ReporteSolicitudesVisor.aspx');", true);
    }
}
