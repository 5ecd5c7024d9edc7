/*
 * Loan report page. Each request checks access and sets the page path. The first load fills the
 * management, user, status and area dropdowns, and fills the grid only when the user's role is
 * "archivo". Search and paging call CargarData, which builds a PrestamoFiltro from the controls
 * and binds the query result to the grid. Export builds the same filter, stores the result in
 * session entry "adt2" and opens a viewer page. Changing the management dropdown reloads the areas
 * through an Anthem callback, and two calendars fill the date boxes.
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

public partial class ReportePrestamos_Form : System.Web.UI.Page
{
    #region Properties
    private DocumentosArchivoBL objDocumentosArchivoBL;

    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // The access check runs on every request, postbacks included, before any data is loaded.
        Util.ValidarUsuarioAcceso("ReportePrestamos.aspx");
        Master.SetMapPath("Consultas y Reporte >  Prestamos");
        objDocumentosArchivoBL = new DocumentosArchivoBL();
        // Event subscriptions are not kept between requests, so this handler is attached on every
        // request; without it, rebound rows would lose their popup click.
        gvw_Datos.RowDataBound += new GridViewRowEventHandler(gvw_Datos_RowDataBound);
        if (!IsPostBack)
        {
            CargarCombos();
            Caltavan.Comun.BE.Usuarios objUsuario = Util.TraerUsuario();

            // The role is lower-cased before the comparison, so "Archivo" also matches; other
            // roles see an empty grid until they search.
            if (objUsuario.Rol.ToLower().Equals("archivo"))
                CargarData();
            
        }
    }
    
    public void gvw_Datos_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        // The grid does not keep its rows, so after the page index is set, the query is run again
        // with the current filter values.
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();

    }
    void gvw_Datos_RowDataBound(object sender, GridViewRowEventArgs e)
    { 
        // Clicking cell 9 opens the assignments popup, with cell 1's text as IdPrestamo and cell 10's
        // as IdTemp; the column positions are fixed by the markup.
        if(e.Row.RowType == DataControlRowType.DataRow)
            e.Row.Cells[9].Attributes.Add("onclick","javascript:window.open('ReporteAsignaciones.aspx?IdPrestamo=" + e.Row.Cells[1].Text + "&IdTemp=" + e.Row.Cells[10].Text + "','popUp2','width=300,height=400,resizable=yes,toolbar=no');");    
    }

    public void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        // SelectedValue is the row's data key, and cell 10 holds the temporary id that is passed
        // along as IdTemp.
        string idDocumento = gvw_Datos.SelectedValue.ToString();
        string idDocumentoTemp = gvw_Datos.SelectedRow.Cells[10].Text;
        Response.Redirect("RegistrarDocumentos.aspx?Id=" + idDocumento + "&IdTemp=" + idDocumentoTemp);

    }
    #endregion

    #region Methods
    private void CargarCombos()
    {
        // Management is bound before CargarArea runs, because the area list is filtered by the
        // management that is selected.
        this.ddlGerencia.DataSource = new GerenciaBL().ListarGerencia();
        this.ddlGerencia.DataTextField = "Descripcion";
        this.ddlGerencia.DataValueField = "IdGerencia";
        this.ddlGerencia.DataBind();
        Util.AgregarSeleccione(ddlGerencia, "<Todos>", "0");
        CargarUsuario();
        CargarEstado();
        CargarArea();
    }
    private void CargarEstado()
    {

        // Status options are parameters of type Documento_Prestamo; their "Valor" is later read as
        // an int status id.
        List<Caltavan.SGCPD.BE.Parametros> listado = new Caltavan.SGCPD.BL.ParametrosBL().ListarParametrosxTipo(TipoParametro.Documento_Prestamo.ToString());
        this.ddlEstado.DataSource = listado;
        this.ddlEstado.DataTextField = "Descripcion";
        this.ddlEstado.DataValueField = "Valor";
        this.ddlEstado.DataBind();
        Util.AgregarSeleccione(ddlEstado, "<Todos>", "0");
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
    
    private void CargarArea()
    {
        List<Caltavan.Comun.BE.Areas> listaAreas = new Caltavan.Comun.BL.AreasBL().ListarAreas();
        listaAreas = listaAreas.FindAll(delegate(Caltavan.Comun.BE.Areas objArea){ return objArea.IdGerencia.Equals(Convert.ToInt32(ddlGerencia.SelectedValue.Equals(string.Empty) ? "0" : ddlGerencia.SelectedValue));});
        this.ddlArea.DataSource = listaAreas;
        this.ddlArea.DataTextField = "Descripcion";
        this.ddlArea.DataValueField = "IdArea";
        this.ddlArea.DataBind();

        Util.AgregarSeleccione(ddlArea, "<Todos>", "0");
    }
    public void gvw_Datos_RowCreated(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
        {
            // display:none on both header and data cells hides columns 0, 7 and 8 but still
            // renders them. Cell 10 stays visible and is read by the handlers above.
            e.Row.Cells[0].Style.Add(HtmlTextWriterStyle.Display, "none");
            e.Row.Cells[7].Style.Add(HtmlTextWriterStyle.Display, "none");
            e.Row.Cells[8].Style.Add(HtmlTextWriterStyle.Display, "none");
        }        
    }    
    private void CargarData()
    {
        PrestamoFiltro objPrestamoFiltro = new PrestamoFiltro();
        objPrestamoFiltro.IdGerencia = Convert.ToInt32(ddlGerencia.SelectedValue);
        objPrestamoFiltro.IdArea = Convert.ToInt32(ddlArea.SelectedValue);
        // An empty date box leaves that side of the range open; text that is not a date shows a
        // message and nothing is loaded.
        if (!Util.FechasValidas(this, txtFechaInicio, txtFechaFin))
            return;
        // Convert.ToDateTime parses with the current culture, the same culture the calendars use
        // when they write the boxes.
        objPrestamoFiltro.FechaFin = txtFechaFin.Text.Equals(string.Empty) ? DateTime.MaxValue :Convert.ToDateTime(txtFechaFin.Text);
        objPrestamoFiltro.FechaInicio = txtFechaInicio.Text.Equals(string.Empty) ? DateTime.MinValue : Convert.ToDateTime(txtFechaInicio.Text);
        objPrestamoFiltro.IdUsuario = Convert.ToInt32(ddlUsuario.SelectedValue);
        objPrestamoFiltro.IdEstado = Convert.ToInt32(ddlEstado.SelectedValue);
        objPrestamoFiltro.CodigoDocumento = txtNroDocumento.Text;
        objPrestamoFiltro.Documento = this.txtDocumento.Text;
        
        PrestamoBL objPrestamoBL = new PrestamoBL();
        // Binding keeps the current PageIndex, so a new search can land on a later page of the new
        // result.
        gvw_Datos.DataSource = objPrestamoBL.ConsultaPrestamos(objPrestamoFiltro);
        gvw_Datos.DataBind();
    }
    protected void ddlGerencia_SelectedIndexChanged(object sender, EventArgs e)
    {
        CargarArea();
        // Tells Anthem to send the rebuilt area list back in the callback; without it, the browser
        // keeps the old options.
        ddlArea.UpdateAfterCallBack = true;
    }
    #endregion

    

    
    protected void btnNuevo_Click(object sender, EventArgs e)
    {
        // Opens the registration page with no Id, which is a new document.
        Response.Redirect("RegistrarDocumentos.aspx");
    }
    protected void btnBuscar_Click2(object sender, EventArgs e)
    {
        CargarData();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Toggles the start-date calendar; Calendar1 fills txtFechaInicio.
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
        // Writes the date as a short date string and flags the box for Anthem, so the text reaches
        // the browser before the calendar hides.
        txtFechaInicio.Text = Calendar1.SelectedDate.ToShortDateString();
        txtFechaInicio.UpdateAfterCallBack = true;
        Calendar1.Visible = false;
    }
    protected void Calendar2_SelectionChanged(object sender, EventArgs e)
    {
        // Same as Calendar1, for the end-date box.
        txtFechaFin.Text = Calendar2.SelectedDate.ToShortDateString();
        txtFechaFin.UpdateAfterCallBack = true;
        Calendar2.Visible = false;
    }
    protected void btnExportar_Click2(object sender, EventArgs e)
    {
        // Builds the same filter as CargarData, so a change to one must be copied to the other or
        // the export will differ from the grid.
        PrestamoFiltro objPrestamoFiltro = new PrestamoFiltro();
        objPrestamoFiltro.IdGerencia = Convert.ToInt32(ddlGerencia.SelectedValue);
        objPrestamoFiltro.IdArea = Convert.ToInt32(ddlArea.SelectedValue);
        if (!Util.FechasValidas(this, txtFechaInicio, txtFechaFin))
            return;
        objPrestamoFiltro.FechaFin = txtFechaFin.Text.Equals(string.Empty) ? DateTime.MaxValue : Convert.ToDateTime(txtFechaFin.Text);
        objPrestamoFiltro.FechaInicio = txtFechaInicio.Text.Equals(string.Empty) ? DateTime.MinValue : Convert.ToDateTime(txtFechaInicio.Text);
        objPrestamoFiltro.IdUsuario = Convert.ToInt32(ddlUsuario.SelectedValue);
        objPrestamoFiltro.IdEstado = Convert.ToInt32(ddlEstado.SelectedValue);
        objPrestamoFiltro.CodigoDocumento = txtNroDocumento.Text;
        objPrestamoFiltro.Documento = this.txtDocumento.Text;


        PrestamoBL objPrestamoBL = new PrestamoBL();
        // The viewer page reads the result from session entry "adt2".
        Session["adt2"] = objPrestamoBL.ConsultaPrestamos(objPrestamoFiltro);
        
        
        // Registers the client function abrirVisor as a startup script, so the viewer opens once
        // the callback response runs.
        Anthem.Manager.RegisterStartupScript(this.GetType(), "pop", "abrirVisor('ReportePrestamosVisor.aspx');", true);
    }    
}
