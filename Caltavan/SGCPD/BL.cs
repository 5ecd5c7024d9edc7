/*
 * Business-layer facades for the SGCPD pages. Each method creates a fresh ReporteTableAdapter,
 * MaestrosDA or DocumentoAdjunto_TempDA and passes its argument straight through, with no checks
 * or caching. Report methods return the DataTable the query produced, and catalogue methods return
 * typed lists built by Conexion.Listar.
 */
using System.Collections.Generic;
using System.Data;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DA;
using Caltavan.SGCPD.BL.ReporteDataSetTableAdapters;

namespace Caltavan.SGCPD.BL
{
    public class DocumentosArchivoBL
    {
        public DataTable ConsultaDocumentos(DocumentosArchivoFiltro filtro) { return new ReporteTableAdapter().ConsultaDocumentos(filtro); }
    }

    public class PrestamoBL
    {
        public DataTable ConsultaPrestamos(PrestamoFiltro filtro) { return new ReporteTableAdapter().ConsultarPrestamos(filtro); }
    }

    public class SolicitudBL
    {
        public DataTable ConsultaSolicitudes(SolicitudFiltro filtro) { return new ReporteTableAdapter().ConsultaSolicitudes(filtro); }
    }

    public class AsignacionBL
    {
        public DataTable ConsultarAsignaciones(int idPrestamo) { return new ReporteTableAdapter().ConsultarAsignaciones(idPrestamo); }
    }

    public class DocumentoAdjunto_TempBL
    {
        public void InsertarDocumentoAdjunto_Temp(DocumentoAdjunto_Temp obj) { new DocumentoAdjunto_TempDA().Insertar(obj); }

        /// <summary>
        /// Deletes by the integer iddocumentoadjunto_temp key, which ConsultarAsignaciones shows as
        /// codigo. Inserting uses the Guid IdDocumento_Temp instead.
        /// </summary>
        public void EliminarDocumentoAdjunto_Temp(int id) { new DocumentoAdjunto_TempDA().Eliminar(id); }
    }

    public class GerenciaBL
    {
        public DataTable ListarGerencia() { return new MaestrosDA().ListarGerencia(); }
    }

    public class ParametrosBL
    {
        /// <summary>
        /// tipo is compared exactly against parametro.tipo, and the results come ordered by valor.
        /// </summary>
        public List<Parametros> ListarParametrosxTipo(string tipo) { return new MaestrosDA().ListarParametrosxTipo(tipo); }
    }

    public class TipoProcesoBL
    {
        public List<TipoProceso> ListarTipoProceso() { return new MaestrosDA().ListarTipoProceso(); }
    }

    public class MaeArchivoBL
    {
        public List<MaeArchivo> ListarMaeArchivo() { return new MaestrosDA().ListarMaeArchivo(); }
    }
}
