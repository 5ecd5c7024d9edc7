/*
 * Builds the document, loan, request and attachment reports as single PostgreSQL queries. Their
 * WHERE clauses switch each filter off by its value instead of changing the SQL text. Every join
 * is an inner join, so a row whose area, archive, user, type or state lookup is missing is left
 * out.
 */
using System.Data;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DA;

namespace Caltavan.SGCPD.BL.ReporteDataSetTableAdapters
{
    /// <summary>
    /// Consultas de los reportes. Un filtro de lista en 0 o un texto vacío no filtra; los textos
    /// se buscan como parte del valor y las fechas se incluyen entre FechaInicio y FechaFin.
    /// </summary>
    public class ReporteTableAdapter
    {
        public DataTable ConsultaDocumentos(DocumentosArchivoFiltro filtro)
        {
            // A list filter written as @X IN (0, column) holds for every row when X is 0 and
            // otherwise means column = X; with IdArea 4, only area 4 passes. A null text filter,
            // unlike an empty one, makes '%' || NULL || '%' NULL, so no row passes.
            return Conexion.Consultar(@"SELECT d.iddocumento, d.anho, d.codigo, d.descripcion, d.fecha, ar.descripcion AS archivo,
 a.descripcion AS area, t.descripcion AS tipodocumento, e.descripcion AS estado, d.iddocumento_temp, g.descripcion AS gerencia, tp.descripcion AS tipoproceso
FROM documento d JOIN area a ON a.idarea = d.idarea JOIN gerencia g ON g.idgerencia = a.idgerencia JOIN archivo ar ON ar.idarchivo = d.idarchivo
 JOIN tipodocumento t ON t.idtipo = d.idtipo JOIN tipoproceso tp ON tp.idtipoproceso = d.idtipoproceso
 JOIN parametro e ON e.tipo = 'ESTADO' AND e.valor = d.idestado
WHERE @Anho IN ('', d.anho) AND d.codigo ILIKE '%' || @CodigoDocumento || '%' AND d.descripcion ILIKE '%' || @Descripcion || '%'
 AND d.fecha BETWEEN @FechaInicio AND @FechaFin AND @IdArchivo IN (0, d.idarchivo) AND @IdArea IN (0, d.idarea) AND @IdEstado IN (0, d.idestado)
 AND @IdGerencia IN (0, a.idgerencia) AND @IdTipoDocumento IN (0, d.idtipo) AND @IdTipoProceso IN (0, d.idtipoproceso)
ORDER BY d.iddocumento", filtro);
        }

        public DataTable ConsultarPrestamos(PrestamoFiltro filtro)
        {
            // asignaciones counts the temporary attachments that share the document's
            // iddocumento_temp, which is the same set ConsultarAsignaciones lists for the loan.
            return Conexion.Consultar(@"SELECT p.idprestamo, d.iddocumento, d.codigo, d.descripcion AS documento, u.nombre AS usuario, p.fecha, e.descripcion AS estado,
 a.idgerencia, d.idarea, (SELECT count(*) FROM documentoadjunto_temp j WHERE j.iddocumento_temp = d.iddocumento_temp) AS asignaciones, d.iddocumento_temp
FROM prestamo p JOIN documento d ON d.iddocumento = p.iddocumento JOIN area a ON a.idarea = d.idarea JOIN usuario u ON u.idusuario = p.idusuario
 JOIN parametro e ON e.tipo = 'Documento_Prestamo' AND e.valor = p.idestado
WHERE @IdGerencia IN (0, a.idgerencia) AND @IdArea IN (0, d.idarea) AND @IdUsuario IN (0, p.idusuario) AND @IdEstado IN (0, p.idestado)
 AND p.fecha BETWEEN @FechaInicio AND @FechaFin AND d.codigo ILIKE '%' || @CodigoDocumento || '%' AND d.descripcion ILIKE '%' || @Documento || '%'
ORDER BY p.idprestamo", filtro);
        }

        public DataTable ConsultaSolicitudes(SolicitudFiltro filtro)
        {
            // The estado join uses the Documento_Solicitud parameter set, so request states are
            // labelled apart from document and loan states.
            return Conexion.Consultar(@"SELECT d.iddocumento, s.idsolicitud, d.codigo, d.descripcion AS documento, ar.descripcion AS archivo, u.nombre AS usuario,
 s.fecha, e.descripcion AS estado, a.descripcion AS area, d.iddocumento_temp
FROM solicitud s JOIN documento d ON d.iddocumento = s.iddocumento JOIN area a ON a.idarea = d.idarea JOIN archivo ar ON ar.idarchivo = d.idarchivo
 JOIN usuario u ON u.idusuario = s.idusuario JOIN parametro e ON e.tipo = 'Documento_Solicitud' AND e.valor = s.idestado
WHERE @IdArchivo IN (0, d.idarchivo) AND @IdUsuario IN (0, s.idusuario) AND @IdEstado IN (0, s.idestado) AND s.fecha BETWEEN @FechaInicio AND @FechaFin
ORDER BY s.idsolicitud", filtro);
        }

        /// <summary>Los adjuntos temporales del documento prestado; "codigo" es su id.</summary>
        public DataTable ConsultarAsignaciones(int idPrestamo)
        {
            // Goes from the loan to its document, and from the document's iddocumento_temp to the
            // attachment rows. ORDER BY 1 sorts by the first column, the attachment id.
            return Conexion.Consultar(@"SELECT j.iddocumentoadjunto_temp AS codigo, j.nombrearchivo, j.nombreinterno
FROM documentoadjunto_temp j JOIN documento d ON d.iddocumento_temp = j.iddocumento_temp JOIN prestamo p ON p.iddocumento = d.iddocumento
WHERE p.idprestamo = @IdPrestamo ORDER BY 1", new { IdPrestamo = idPrestamo });
        }
    }
}
