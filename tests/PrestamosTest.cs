/*
 * Exercises the loans report page and its viewer through Navegador, reusing one instance so each
 * Enviar or Evento acts on the page left by the previous step. The tests cover the first load for
 * each role, cascading filters and date checks, grid paging and row links, the two calendar
 * pop-ups, and export to the viewer with its drill-down to assignments.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class PrestamosTest
{
    [Fact]
    public void SoloElRolArchivoVeLosPrestamosAlEntrar()
    {
        var archivo = new Navegador("ReportePrestamos.aspx?usuario=archivo");
        Assert.Equal(10, archivo.Filas);
        Assert.Equal("<Todos>", archivo.Opciones("ddlUsuario")[0]);
        Assert.Equal("<Todos>", archivo.Opciones("ddlEstado")[0]);
        // Any other user starts with an empty grid, and pressing Buscar with untouched filters
        // fills the same ten rows.
        var otro = new Navegador("ReportePrestamos.aspx?usuario=jperez");
        Assert.Equal(0, otro.Filas);
        Assert.Equal(10, otro.Enviar("btnBuscar=Buscar").Filas);
    }

    [Fact]
    public void BuscarFiltraPorElAreaElegidaYLosDemasFiltros()
    {
        // Posting __EVENTTARGET as ddlGerencia acts as that list's auto-postback, which refills
        // ddlArea with the areas of management 2.
        var pagina = new Navegador("ReportePrestamos.aspx?usuario=jperez").Enviar("__EVENTTARGET=ddlGerencia", "ddlGerencia=2");
        Assert.Equal(new[] { "<Todos>", "Mantenimiento", "Producción" }, pagina.Opciones("ddlArea"));
        pagina.Enviar("ddlArea=4", "txtFechaInicio=2024-03-01", "txtFechaFin=2024-05-01", "btnBuscar=Buscar");
        Assert.Equal(2, pagina.Filas);
        Assert.Contains(">DOC-007<", pagina.Html);
        Assert.Contains(">DOC-011<", pagina.Html);
        // Empty date values clear the previous range, and "02" matching DOC-023 shows the number
        // filter is not an exact match.
        pagina.Enviar("ddlArea=0", "txtFechaInicio=", "txtFechaFin=", "ddlUsuario=2", "ddlEstado=2", "txtNroDocumento=02", "txtDocumento=INFORME", "btnBuscar=Buscar");
        Assert.Equal(1, pagina.Filas);
        Assert.Contains(">DOC-023<", pagina.Html);
        // The expected text stops before the accented letter, so the check does not depend on how
        // that character is written in the page.
        Assert.Contains("alert('La fecha no es v", pagina.Enviar("txtFechaInicio=abc", "btnBuscar=Buscar").Html);
    }

    [Fact]
    public void PaginaYAbreLasAsignacionesDelPrestamo()
    {
        var pagina = new Navegador("ReportePrestamos.aspx?usuario=archivo");
        // Row links are HTML-encoded, so quotes appear as &#39; and the query separator as &amp;.
        Assert.Contains("onclick=\"javascript:window.open(&#39;ReporteAsignaciones.aspx?IdPrestamo=1&amp;IdTemp=83e4b178-9306-d3d1-c991-40df3827d600&#39;,&#39;popUp2&#39;", pagina.Html);
        // Page$3 moves the grid to its third page, where DOC-021 appears and DOC-001 from the
        // first page no longer does.
        Assert.Contains(">DOC-021<", pagina.Evento("gvw_Datos", "Page$3").Html);
        Assert.DoesNotContain(">DOC-001<", pagina.Html);
    }

    [Fact]
    public void ElCalendarioEscribeLaFechaElegida()
    {
        // Clicking an image button posts its .x and .y coordinates, which shows Calendar2.
        var pagina = new Navegador("ReportePrestamos.aspx?usuario=jperez").Enviar("ImageButton2.x=1", "ImageButton2.y=1");
        string dia = Regex.Match(pagina.Html, "Calendar2','(\\d+)'").Groups[1].Value;
        // A calendar day argument counts days from 2000-01-01, so 8766 gives 2024-01-01, which
        // must land in txtFechaFin and close the calendar.
        pagina.Evento("Calendar2", dia);
        Assert.Equal(new DateTime(2000, 1, 1).AddDays(int.Parse(dia)), DateTime.Parse(pagina.Valor("txtFechaFin"), CultureInfo.InvariantCulture));
        Assert.DoesNotContain("Calendar2'", pagina.Html);
        // The same button toggles, so the first click shows Calendar1 and the second hides it
        // again.
        Assert.Contains("Calendar1'", pagina.Enviar("ImageButton1.x=1", "ImageButton1.y=1").Html);
        Assert.DoesNotContain("Calendar1'", pagina.Enviar("ImageButton1.x=1", "ImageButton1.y=1").Html);
    }

    [Fact]
    public void SeleccionarYNuevoAbrenElRegistroDelDocumento()
    {
        var pagina = new Navegador("ReportePrestamos.aspx?usuario=archivo");
        // Select$1 is the zero-based second row, whose record Id is 2, and Destino holds the
        // redirect target.
        Assert.EndsWith("RegistrarDocumentos.aspx?Id=2&IdTemp=271559ec-2526-8bb9-bb2a-d7fd8b4cf71a", pagina.Evento("gvw_Datos", "Select$1").Destino);
        Assert.EndsWith("RegistrarDocumentos.aspx", new Navegador("ReportePrestamos.aspx?usuario=archivo").Enviar("btnNuevo=Nuevo").Destino);
    }

    [Fact]
    public void ExportarAbreElVisorYBajaALasAsignaciones()
    {
        // Opening the viewer before any export yields only this message.
        Assert.StartsWith("Sorry, no products under this category!", new Navegador("ReportePrestamosVisor.aspx?usuario=jperez").Html);
        // Exporting with DOC-00 as the number filter registers a script that opens the viewer,
        // which then shows nine matching entries.
        var pagina = new Navegador("ReportePrestamos.aspx?usuario=jperez").Enviar("txtNroDocumento=DOC-00", "btnExportar=Exportar");
        Assert.Contains("abrirVisor('ReportePrestamosVisor.aspx');", pagina.Html);
        var visor = pagina.Abrir("ReportePrestamosVisor.aspx");
        Assert.Contains("<h3>dsConsultaPrest_SGCPDp_ConsultarPrestamos</h3>", visor.Html);
        Assert.Equal(9, visor.Html.Split("DOC-00").Length - 1);
        // Event argument 1 on the viewer switches to the assignments dataset, where no loan
        // numbers remain.
        visor.Evento("ReportViewer1", "1");
        Assert.Contains("<h3>dsConsultaPrest_SGCPDp_ConsultarAsignaciones</h3>", visor.Html);
        Assert.Contains("anexo11.pdf", visor.Html);
        Assert.DoesNotContain("DOC-00", visor.Html);
        pagina.Abrir("ReportePrestamos.aspx");
        // Export checks dates like Buscar, so an unparsable end date yields the same alert.
        Assert.Contains("alert('La fecha no es v", pagina.Enviar("txtFechaFin=abc", "btnExportar=Exportar").Html);
    }
}
