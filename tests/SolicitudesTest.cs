/*
 * Exercises the requests report page and its viewer through Navegador, reusing one instance so
 * each call acts on the page state left by the previous one. Unlike the loans report, the jperez
 * user already sees ten rows on first load without pressing Buscar, and the tests go on to cover
 * filtering, paging, date checks, row selection, new record, export and the start-date calendar.
 */
using Xunit;

public class SolicitudesTest
{
    [Fact]
    public void PrimeraCargaMuestraTodasYBuscarFiltra()
    {
        var pagina = new Navegador("ReporteSolicitudes.aspx?usuario=jperez");
        Assert.Equal(new[] { "<Todos>", "Archivo Central", "Archivo de Planta" }, pagina.Opciones("ddlArchivo"));
        Assert.Equal(new[] { "<Todos>", "Pendiente", "Atendida" }, pagina.Opciones("ddlEstado"));
        Assert.Equal(10, pagina.Filas);
        Assert.Contains(">DOC-007<", pagina.Evento("gvw_Datos", "Page$3").Html);
        // All five filters combined narrow the grid to two rows, DOC-016 and DOC-014.
        pagina.Enviar("ddlArchivo=1", "ddlUsuario=2", "ddlEstado=2", "txtFechaInicio=2024-05-10", "txtFechaFin=2024-06-10", "btnBuscar=Buscar");
        Assert.Equal(2, pagina.Filas);
        Assert.Contains(">DOC-016<", pagina.Html);
        Assert.Contains(">DOC-014<", pagina.Html);
        Assert.Contains("alert('La fecha no es v", pagina.Enviar("txtFechaInicio=abc", "btnBuscar=Buscar").Html);
    }

    [Fact]
    public void SeleccionarNuevoYExportar()
    {
        var pagina = new Navegador("ReporteSolicitudes.aspx?usuario=jperez");
        // Select$1 picks the zero-based second row, whose record Id is 29.
        Assert.EndsWith("RegistrarDocumentos.aspx?Id=29&IdTemp=000ecb96-f86a-92c0-aadd-3724b2076067", pagina.Evento("gvw_Datos", "Select$1").Destino);
        // Each Abrir returns to the report page before posting, so Nuevo and later exports act on
        // it rather than on the last result.
        Assert.EndsWith("RegistrarDocumentos.aspx", pagina.Abrir("ReporteSolicitudes.aspx").Enviar("btnNuevo=Nuevo").Destino);
        // Before any export the viewer shows only this message.
        Assert.StartsWith("Sorry, no products under this category!", pagina.Abrir("ReporteSolicitudesVisor.aspx").Html);
        Assert.Contains("alert('La fecha no es v", pagina.Abrir("ReporteSolicitudes.aspx").Enviar("txtFechaFin=abc", "btnExportar=Exportar").Html);
        // ddlEstado=1 selects Pendiente, so the exported dataset holds twelve Pendiente rows and
        // no Atendida ones.
        pagina.Abrir("ReporteSolicitudes.aspx").Enviar("ddlEstado=1", "btnExportar=Exportar");
        Assert.Contains("abrirVisor('ReporteSolicitudesVisor.aspx');", pagina.Html);
        var visor = pagina.Abrir("ReporteSolicitudesVisor.aspx");
        Assert.Contains("<h3>dsConsultaSol_SGCPDp_ConsultaSolicitudes</h3>", visor.Html);
        Assert.Equal(12, visor.Html.Split(">Pendiente<").Length - 1);
        Assert.DoesNotContain(">Atendida<", visor.Html);
    }

    [Fact]
    public void ElCalendarioSeMuestraYSeOculta()
    {
        // The posted image coordinates open Calendar1, whose day argument counts days from
        // 2000-01-01, so 8766 means 2024-01-01, written to txtFechaInicio before the calendar
        // hides.
        var pagina = new Navegador("ReporteSolicitudes.aspx?usuario=jperez").Enviar("ImageButton1.x=1", "ImageButton1.y=1");
        string dia = System.Text.RegularExpressions.Regex.Match(pagina.Html, "Calendar1','(\\d+)'").Groups[1].Value;
        pagina.Evento("Calendar1", dia);
        Assert.Equal(new DateTime(2000, 1, 1).AddDays(int.Parse(dia)), DateTime.Parse(pagina.Valor("txtFechaInicio"), System.Globalization.CultureInfo.InvariantCulture));
        Assert.DoesNotContain("Calendar1'", pagina.Html);
    }
}
