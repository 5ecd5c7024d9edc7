using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.BL;


public partial class ReporteDocumentos_Form : System.Web.UI.Page
{

    /// <summary>
    /// Assigned on every load, but CargarData and export create their own BL instances for the
    /// query.
    /// </summary>
    private DocumentosArchivoBL objDocumentosArchivoBL;
    protected void Page_Load(object sender, EventArgs e)
    {
        Util.ValidarUsuarioAcceso("ReporteDocumentos.aspx");
        // Sets the navigation path text shown by the master page.
        Master.SetMapPath("Consultas y Reportes > Documentos");

        objDocumentosArchivoBL = new DocumentosArchivoBL();
        if (!IsPostBack)
        {
            // Order matters: CargarData converts each dropdown's SelectedValue with
            // Convert.ToInt32, and an unbound list gives an empty string, which would throw.
            CargarCombos();
            CargarData(); 
        }
    }
    public void gvw_Datos_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }
    public void gvw_Datos_SelectedIndexChanged(Object sender, EventArgs e)
    {
        // The selected value comes from the grid's data key. Cell 10 holds the temporary id;
        // RowCreated hides that cell only with CSS, so its text is still populated here.
        String idDocumento = gvw_Datos.SelectedValue.ToString();
        String idDocumentoTemp = gvw_Datos.SelectedRow.Cells[10].Text;

        // The path goes one folder up. The from flag tells the target page which screen the
        // request came from.
        Response.Redirect("../RegistrarDocumentos.aspx?Id=" + idDocumento + "&IdTemp=" + idDocumentoTemp + "&from=reportedocumentos");
    }
    private void CargarCombos()
    {
        ddlGerencia.DataSource = new GerenciaBL().ListarGerencia();
        ddlGerencia.DataTextField = "Descripcion";
        ddlGerencia.DataValueField = "IdGerencia";
        ddlGerencia.DataBind();
        // Choosing this entry makes the matching filter field 0.
        Util.AgregarSeleccione(ddlGerencia, "<Todos>", "0");

        CargarTipoDocumento();
        CargarArchivo();
        CargarTipoProceso();
        CargarEstado();
        CargarArea();
    }

    private void CargarEstado()
    {

        List<Parametros> lst = new ParametrosBL().ListarParametrosxTipo(TipoParametro.ESTADO.ToString());
        ddlEstado.DataSource = lst;
        ddlEstado.DataTextField = "Descripcion";
        ddlEstado.DataValueField = "Valor";
        ddlEstado.DataBind();
        Util.AgregarSeleccione(ddlEstado, "<Todos>", "0");

    }
    private void CargarTipoProceso()
    {
        List<TipoProceso> lst = new TipoProcesoBL().ListarTipoProceso();
        ddlTipoProceso.DataSource = lst;
        ddlTipoProceso.DataTextField = "Descripcion";
        ddlTipoProceso.DataValueField = "IdTipoProceso";
        ddlTipoProceso.DataBind();
        Util.AgregarSeleccione(ddlTipoProceso, "<Todos>", "0");

    }
    private void CargarArchivo()
    {
        List<MaeArchivo> lst = new MaeArchivoBL().ListarMaeArchivo();
        ddlArchivo.DataSource = lst;
        ddlArchivo.DataTextField = "Descripcion";
        ddlArchivo.DataValueField = "IdArchivo";
        ddlArchivo.DataBind();
        Util.AgregarSeleccione(ddlArchivo, "<Todos>", "0");

    }
    private void CargarArea()
    {
        List<Caltavan.Comun.BE.Areas> lst = new Caltavan.Comun.BL.AreasBL().ListarAreas();
        // Keeps only areas of the selected gerencia. An empty selection is mapped to "0" so
        // Convert.ToInt32 does not throw; the conversion runs once for each area.
        lst = lst.FindAll(objArea => objArea.IdGerencia.Equals(Convert.ToInt32(ddlGerencia.SelectedValue.Equals(String.Empty) ? "0" : ddlGerencia.SelectedValue)));
        ddlArea.DataSource = lst;
        ddlArea.DataTextField = "Descripcion";
        ddlArea.DataValueField = "IdArea";
        ddlArea.DataBind();
        Util.AgregarSeleccione(ddlArea, "<Todos>", "0");
    }
    private void CargarTipoDocumento()
    {
        // With no DataMember set, binding a DataSet uses its first table.
        System.Data.DataSet dset = new Caltavan.Comun.BL.TipoDocumentoBL().ListarTipoDocumento2();

        ddlTipoDocumento.DataSource = dset;
        ddlTipoDocumento.DataTextField = "Descripcion";
        ddlTipoDocumento.DataValueField = "IdTipo";
        ddlTipoDocumento.DataBind();

        Util.AgregarSeleccione(ddlTipoDocumento, "<Todos>", "0");
    }
    public void gvw_Datos_RowCreated(Object sender, GridViewRowEventArgs e)
    {
        if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
        {
            // Hides the two cells with display:none rather than Visible=false, so they are still
            // rendered and their values stay readable on the server. The header cells are hidden
            // too, so the columns stay aligned.
            e.Row.Cells[10].Style.Add(HtmlTextWriterStyle.Display, "none");
            e.Row.Cells[1].Style.Add(HtmlTextWriterStyle.Display, "none");
        }

    }

    private void CargarData()
    {

        DocumentosArchivoFiltro filtro = new DocumentosArchivoFiltro();
        filtro.Anho = txtAnho.Text;
        filtro.CodigoDocumento = txtNroDocumento.Text;
        // Invalid dates end the search early, and the grid keeps whatever it showed before.
        if (!Util.FechasValidas(this, txtFechaInicio, txtFechaFin))
            return;
        // Empty dates become an open range, for example no end date becomes DateTime.MaxValue.
        filtro.FechaFin = txtFechaFin.Text.Equals(string.Empty) ? DateTime.MaxValue : Convert.ToDateTime(txtFechaFin.Text);
        filtro.FechaInicio = txtFechaInicio.Text.Equals(string.Empty) ? DateTime.MinValue : Convert.ToDateTime(txtFechaInicio.Text);
        filtro.IdArchivo = Convert.ToInt32(ddlArchivo.SelectedValue);
        filtro.IdArea = Convert.ToInt32(ddlArea.SelectedValue);
        filtro.IdEstado = Convert.ToInt32(ddlEstado.SelectedValue);
        filtro.IdGerencia = Convert.ToInt32(ddlGerencia.SelectedValue);
        filtro.IdTipoDocumento = Convert.ToInt32(ddlTipoDocumento.SelectedValue);
        filtro.IdTipoProceso = Convert.ToInt32(ddlTipoProceso.SelectedValue);
        filtro.Descripcion = txtDescripcion.Text;

        gvw_Datos.DataSource = new DocumentosArchivoBL().ConsultaDocumentos(filtro);
        gvw_Datos.DataBind();
    }
    /// <summary>
    /// Flagging the two lists is what makes the Anthem callback redraw them with the new items.
    /// </summary>
    protected void ddlGerencia_SelectedIndexChanged(object sender, EventArgs e)
    {
        CargarArea();
        CargarTipoDocumento();
        ddlArea.UpdateAfterCallBack = true;
        ddlTipoDocumento.UpdateAfterCallBack = true;

    }
    protected void btnNuevo_Click(object sender, EventArgs e)
    {
        Response.Redirect("RegistrarDocumentos.aspx");

    }
    protected void btnBuscar_Click2(object sender, EventArgs e)
    {
        CargarData(); 
    }
    /// <summary>
    /// Builds the same filter as CargarData, so any change to the filter must be made in both
    /// places.
    /// </summary>
    protected void btnExportar_Click2(object sender, EventArgs e)
    {
        DocumentosArchivoFiltro filtro = new DocumentosArchivoFiltro();
        filtro.Anho = txtAnho.Text;
        filtro.CodigoDocumento = txtNroDocumento.Text;
        if (!Util.FechasValidas(this, txtFechaInicio, txtFechaFin))
            return;
        filtro.FechaFin = txtFechaFin.Text.Equals(string.Empty) ? DateTime.MaxValue : Convert.ToDateTime(txtFechaFin.Text);
        filtro.FechaInicio = txtFechaInicio.Text.Equals(string.Empty) ? DateTime.MinValue : Convert.ToDateTime(txtFechaInicio.Text);
        filtro.IdArchivo = Convert.ToInt32(ddlArchivo.SelectedValue);
        filtro.IdArea = Convert.ToInt32(ddlArea.SelectedValue);
        filtro.IdEstado = Convert.ToInt32(ddlEstado.SelectedValue);
        filtro.IdGerencia = Convert.ToInt32(ddlGerencia.SelectedValue);
        filtro.IdTipoDocumento = Convert.ToInt32(ddlTipoDocumento.SelectedValue);
        filtro.IdTipoProceso = Convert.ToInt32(ddlTipoProceso.SelectedValue);
        filtro.Descripcion = txtDescripcion.Text;

        // The viewer page is expected to read the results from this session key.
        Session["adt"] = new DocumentosArchivoBL().ConsultaDocumentos(filtro);
        Anthem.Manager.RegisterStartupScript(this.GetType(), "pop", "abrirVisor('ReporteDocumentosVisor.aspx');", true);
    }
}
