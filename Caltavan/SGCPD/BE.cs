/*
 * Filter and row objects for the SGCPD document, loan and request reports and their catalogues.
 * Conexion turns each public property of a filter into an @Name parameter, so property names must
 * match the placeholders in ReporteTableAdapter's SQL.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    public enum Modo { Consulta, Insert, Update }

    /// <summary>
    /// Each member name equals a parametro.tipo value that the report queries hard-code in their
    /// estado joins.
    /// </summary>
    public enum TipoParametro { ESTADO, Documento_Prestamo, Documento_Solicitud }

    public class DocumentoAdjunto_Temp
    {
        public Guid IdDocumento_Temp { get; set; }
        public string NombreArchivo { get; set; }
        public string NombreInterno { get; set; }
        public string Ruta { get; set; }
    }

    public class DocumentosArchivoFiltro
    {
        /// <summary>
        /// Anho is text, and an empty string matches every year.
        /// </summary>
        public string Anho { get; set; }
        public string CodigoDocumento { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Both dates reach the SQL through BETWEEN, so leaving FechaFin at the default DateTime
        /// leaves no dated row inside the range.
        /// </summary>
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public int IdArchivo { get; set; }
        public int IdArea { get; set; }
        public int IdEstado { get; set; }
        public int IdGerencia { get; set; }
        public int IdTipoDocumento { get; set; }
        public int IdTipoProceso { get; set; }
    }

    public class PrestamoFiltro
    {
        public int IdGerencia { get; set; }
        public int IdArea { get; set; }
        public int IdUsuario { get; set; }
        public int IdEstado { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public string CodigoDocumento { get; set; }
        public string Documento { get; set; }
    }

    public class SolicitudFiltro
    {
        public int IdArchivo { get; set; }
        public int IdEstado { get; set; }
        public int IdUsuario { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
    }

    public class Parametros
    {
        public int Valor { get; set; }
        public string Descripcion { get; set; }
    }

    public class TipoProceso
    {
        public int IdTipoProceso { get; set; }
        public string Descripcion { get; set; }
    }

    public class MaeArchivo
    {
        public int IdArchivo { get; set; }
        public string Descripcion { get; set; }
    }
}
