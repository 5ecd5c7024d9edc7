/*
 * Holds the attachment folder path and the fixed Spanish messages that pages show through
 * Mensaje.MessageBox.
 */
using System.Configuration;
using System.IO;
using System.Web.Hosting;

public static class Constantes
{
    /// <summary>Carpeta de los archivos adjuntos (ajuste "RutaAdjuntos"), terminada en separador.</summary>
    public static string Ruta()
    {
        // MapPath turns the virtual path from AppSettings into a physical one, and the appended
        // separator lets callers add a file name directly.
        return HostingEnvironment.MapPath(ConfigurationManager.AppSettings["RutaAdjuntos"]) + Path.DirectorySeparatorChar;
    }

    public static string TraerMensajeError() { return "Ocurrió un error, inténtelo nuevamente."; }

    public static string TraerMensajeInsercion() { return "El registro se guardó correctamente."; }

    public static string TraerMensajeEliminacion() { return "El registro se eliminó correctamente."; }

    public static string TraerMensajeFechaInvalida() { return "La fecha no es válida."; }
}
