/*
 * Checks ReporteDocumentos.aspx and its viewer end to end: access, the first load of the lists,
 * each filter, paging, the area list that follows the gerencia, navigation and export. The
 * ?usuario= parameter signs a user in through the Acceso module and its cookie. Enviar resends
 * every field already on the page, so a value set in one post stays until a later post changes it.
 */
using Xunit;

public class DocumentosTest
{
    [Fact]
    public void SoloEntraQuienTieneAccesoALaPagina()
    {
        var nadie = new Navegador("ReporteDocumentos.aspx");
        // With no user, TraerUsuario finds nobody, so ValidarUsuarioAcceso sets 403 and ends the
        // response before any markup is written.
        Assert.Equal(403, (int)nadie.Respuesta.StatusCode);
        Assert.Equal("", nadie.Html);
        // invitado is refused as well, and no document code reaches the body.
        var sinAcceso = new Navegador("ReportePrestamos.aspx?usuario=invitado");
        Assert.Equal(403, (int)sinAcceso.Respuesta.StatusCode);
        Assert.DoesNotContain("DOC-", sinAcceso.Html);
        Assert.Equal(200, (int)new Navegador("ReporteAsignaciones.aspx?usuario=jperez&IdPrestamo=1").Respuesta.StatusCode);
    }

    [Fact]
    public void PrimeraCargaLlenaLasListasYMuestraTodosLosDocumentos()
    {
        var pagina = new Navegador("ReporteDocumentos.aspx?usuario=jperez");
        Assert.Equal(new[] { "<Todos>", "Administración", "Operaciones" }, pagina.Opciones("ddlGerencia"));
        Assert.Equal(new[] { "<Todos>" }, pagina.Opciones("ddlArea"));
        foreach (var lista in new[] { "ddlTipoDocumento", "ddlArchivo", "ddlTipoProceso", "ddlEstado" })
            Assert.Equal("<Todos>", pagina.Opciones(lista)[0]);
        Assert.Equal(10, pagina.Filas);
        Assert.Contains("Consultas y Reportes > Documentos", pagina.Html);
    }

    [Fact]
    public void BuscarAplicaCadaFiltroLleno()
    {
        // Posting __EVENTTARGET=ddlGerencia makes the page load gerencia 2's areas, so ddlArea=4
        // is an option in the next post. The value inFORM checks that the description match
        // ignores case.
        var pagina = new Navegador("ReporteDocumentos.aspx?usuario=jperez").Enviar("__EVENTTARGET=ddlGerencia", "ddlGerencia=2")
            .Enviar("txtAnho=2024", "ddlArea=4", "ddlEstado=2", "txtDescripcion=inFORM", "txtFechaInicio=2024-01-01", "btnBuscar=Buscar");
        Assert.Equal(1, pagina.Filas);
        Assert.Contains("DOC-023", pagina.Html);
        // txtAnho, ddlEstado and txtDescripcion are cleared explicitly because Enviar would
        // otherwise resend the previous search's values. The value 02 is matched anywhere in the
        // code.
        pagina.Enviar("__EVENTTARGET=ddlGerencia", "ddlGerencia=0").Enviar("txtAnho=", "ddlEstado=0", "txtDescripcion=", "ddlArchivo=1", "ddlTipoDocumento=3", "ddlTipoProceso=2", "txtNroDocumento=02", "txtFechaFin=2025-01-01", "btnBuscar=Buscar");
        Assert.Equal(1, pagina.Filas);
        Assert.Contains("DOC-020", pagina.Html);
        Assert.Contains("alert('La fecha no es v", pagina.Enviar("txtFechaFin=abc", "btnBuscar=Buscar").Html);
    }

    [Fact]
    public void PaginaYRecargaLasAreasDeLaGerencia()
    {
        var pagina = new Navegador("ReporteDocumentos.aspx?usuario=jperez").Evento("gvw_Datos", "Page$3");
        Assert.Contains("DOC-030", pagina.Html);
        Assert.DoesNotContain("DOC-001", pagina.Html);
        pagina.Enviar("__EVENTTARGET=ddlGerencia", "ddlGerencia=1");
        Assert.Equal(new[] { "<Todos>", "Contabilidad", "Logística" }, pagina.Opciones("ddlArea"));
        // Reloading the areas leaves the other lists alone: ddlTipoDocumento still has four
        // options, so its items were not added twice.
        Assert.Equal(4, pagina.Opciones("ddlTipoDocumento").Count);
    }

    [Fact]
    public void SeleccionarYNuevoAbrenElRegistroDelDocumento()
    {
        var pagina = new Navegador("ReporteDocumentos.aspx?usuario=jperez");
        // Destino reads the Location header, since Navegador does not follow redirects. Select$1
        // picks the second row of the first page.
        Assert.EndsWith("RegistrarDocumentos.aspx?Id=2&IdTemp=271559ec-2526-8bb9-bb2a-d7fd8b4cf71a&from=reportedocumentos", pagina.Evento("gvw_Datos", "Select$1").Destino);
        Assert.EndsWith("RegistrarDocumentos.aspx", new Navegador("ReporteDocumentos.aspx?usuario=jperez").Enviar("btnNuevo=Nuevo").Destino);
    }

    [Fact]
    public void ExportarMuestraLasMismasFilasEnElVisor()
    {
        // The viewer, opened with no export before it, shows only the empty-report text.
        Assert.StartsWith("Sorry, no products under this category!", new Navegador("ReporteDocumentosVisor.aspx?usuario=jperez").Html);
        var pagina = new Navegador("ReporteDocumentos.aspx?usuario=jperez").Enviar("txtNroDocumento=DOC-01", "btnExportar=Exportar");
        Assert.Contains("abrirVisor('ReporteDocumentosVisor.aspx');", pagina.Html);
        var visor = pagina.Abrir("ReporteDocumentosVisor.aspx");
        Assert.Contains("<h3>dsConsultaDoc_SGCPDp_ConsultaDocumentos</h3>", visor.Html);
        // Splitting on DOC-01 counts its occurrences, one per exported row.
        Assert.Equal(10, visor.Html.Split("DOC-01").Length - 1);
        Assert.DoesNotContain("Sorry", visor.Html);
        // An export that matches nothing replaces the earlier rows, so the viewer falls back to
        // the empty text.
        pagina.Abrir("ReporteDocumentos.aspx").Enviar("txtNroDocumento=XYZ", "btnExportar=Exportar");
        Assert.StartsWith("Sorry, no products under this category!", pagina.Abrir("ReporteDocumentosVisor.aspx").Html);
        pagina.Abrir("ReporteDocumentos.aspx");
        Assert.Contains("alert('La fecha no es v", pagina.Enviar("txtFechaInicio=abc", "btnExportar=Exportar").Html);
    }
}
