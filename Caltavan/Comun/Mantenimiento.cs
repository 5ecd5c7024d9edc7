/*
 * Runs the shared catalogue queries for areas, users and document types, and the page-access
 * check, with thin BL wrappers on top. Each wrapper builds a new MantenimientoTableAdapter per
 * call, and each adapter method sends one SQL statement through Conexion. None of them keeps
 * state, so they can be called in any order.
 */
using System.Collections.Generic;
using System.Data;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL.MantenimientoTableAdapters;
using Caltavan.SGCPD.DA;

namespace Caltavan.Comun.BL.MantenimientoTableAdapters
{
    public class MantenimientoTableAdapter
    {
        public List<Areas> ListarAreas()
        {
            return Conexion.Listar<Areas>("SELECT idarea, idgerencia, descripcion FROM area ORDER BY descripcion");
        }

        public List<Usuarios> ListarUsuarios()
        {
            return Conexion.Listar<Usuarios>("SELECT idusuario, login, nombre, rol FROM usuario ORDER BY nombre");
        }

        public DataTable ListarTipoDocumento()
        {
            return Conexion.Consultar("SELECT idtipo, descripcion FROM tipodocumento ORDER BY descripcion");
        }

        public bool TieneAcceso(string rol, string pagina)
        {
            // Returns true when the acceso table has at least one row for this role and page. A
            // role with no row for the page gets false, and both values are compared with a plain
            // SQL equality.
            return Conexion.Consultar("SELECT 1 FROM acceso WHERE rol = @Rol AND pagina = @Pagina", new { Rol = rol, Pagina = pagina }).Rows.Count > 0;
        }
    }
}

namespace Caltavan.Comun.BL
{
    public class AreasBL
    {
        public List<Areas> ListarAreas() { return new MantenimientoTableAdapter().ListarAreas(); }
    }

    public class UsuariosBL
    {
        public List<Usuarios> ListarUsuarios() { return new MantenimientoTableAdapter().ListarUsuarios(); }

        /// <summary>Las páginas a las que entra cada rol están en la tabla acceso.</summary>
        public bool TieneAcceso(Usuarios objUsuario, string pagina) { return new MantenimientoTableAdapter().TieneAcceso(objUsuario.Rol, pagina); }
    }

    public class TipoDocumentoBL
    {
        public DataSet ListarTipoDocumento2()
        {
            // The table from ListarTipoDocumento becomes the only table of a new DataSet, for
            // callers that bind a DataSet rather than a DataTable.
            DataSet dset = new DataSet();
            dset.Tables.Add(new MantenimientoTableAdapter().ListarTipoDocumento());
            return dset;
        }
    }
}
