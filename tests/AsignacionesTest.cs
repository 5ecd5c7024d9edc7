/*
 * Drives ReporteAsignaciones.aspx, the attachment list of one loan, through Navegador against the
 * running site and its database. These tests change stored data: the upload test removes what it
 * adds, and the last test expects loan 2 to keep exactly one attachment.
 */
using Xunit;

public class AsignacionesTest
{
    const string Prestamo2 = "ReporteAsignaciones.aspx?usuario=jperez&IdPrestamo=2&IdTemp=271559ec-2526-8bb9-bb2a-d7fd8b4cf71a";

    [Fact]
    public void ListaPaginaActualizaYSeCierra()
    {
        var popup = new Navegador("ReporteAsignaciones.aspx?usuario=jperez&IdPrestamo=1&IdTemp=83e4b178-9306-d3d1-c991-40df3827d600");
        Assert.Equal(10, popup.Filas);
        Assert.Matches("<input[^>]*name=\"btn_Nuevo\"[^>]*disabled", popup.Html);
        // Page$2 is the pager's argument for the second page, so loan 1 has 11 attachments at 10
        // per page.
        Assert.Equal(1, popup.Evento("gvw_Datos", "Page$2").Filas);
        Assert.Equal(10, popup.Enviar("btn_Editar=Actualizar").Filas);
        Assert.Contains("window.close();", popup.Enviar("btn_Delete=Cerrar").Html);
    }

    [Fact]
    public void SeleccionarMuestraElCodigoYCancelarVuelve()
    {
        var popup = new Navegador("ReporteAsignaciones.aspx?usuario=jperez&IdPrestamo=1").Evento("gvw_Datos", "Select$2");
        Assert.Equal("3", popup.Valor("txt_Codigo"));
        Assert.Contains("name=\"btn_Eliminar\"", popup.Html);
        // No select links are left, so the grid is not shown while an attachment is open.
        Assert.Equal(0, popup.Filas);
        Assert.Equal(10, popup.Enviar("btn_cancelar=Cancelar").Filas);
        Assert.DoesNotContain("txt_Codigo", popup.Html);
    }

    [Fact]
    public void AceptarGuardaElArchivoYEliminarLoBorra()
    {
        var popup = new Navegador(Prestamo2).Evento("gvw_Datos", "Select$0");
        popup.EnviarArchivo("acta.txt", "btn_Aceptar=Aceptar");
        Assert.Contains("alert('El registro se guard", popup.Html);
        Assert.Equal(2, popup.Filas);
        string interno = System.Text.RegularExpressions.Regex.Match(popup.Html, "<td>acta.txt</td><td>([^<]*)</td>").Groups[1].Value;
        // The stored name is read from the grid's nombreinterno column, and the file must exist
        // under src/Adjuntos, reached from the test binaries' folder.
        Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, "../../../../src/Adjuntos", interno)));
        popup.Evento("gvw_Datos", "Select$1").Enviar("btn_Eliminar=Eliminar");
        Assert.Contains("alert('El registro se elimin", popup.Html);
        Assert.Equal(1, popup.Filas);
        Assert.DoesNotContain("acta.txt", popup.Html);
    }

    [Fact]
    public void UnArchivoQueNoSePuedeGuardarMuestraElError()
    {
        // A 300-character extension makes the file impossible to save. The page must show the
        // error alert, and on reopening, loan 2 must still list one row.
        var popup = new Navegador(Prestamo2).Evento("gvw_Datos", "Select$0").EnviarArchivo("acta." + new string('x', 300), "btn_Aceptar=Aceptar");
        Assert.Contains("alert('Ocurri", popup.Html);
        Assert.Equal(1, popup.Abrir(Prestamo2).Filas);
    }
}
