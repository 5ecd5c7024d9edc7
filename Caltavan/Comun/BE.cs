/*
 * Plain row objects for areas and users; Conexion.Listar fills their properties from query columns
 * of the same name, ignoring case.
 */
namespace Caltavan.Comun.BE
{
    public class Areas
    {
        public int IdArea { get; set; }
        public int IdGerencia { get; set; }
        public string Descripcion { get; set; }
    }

    public class Usuarios
    {
        public int IdUsuario { get; set; }
        public string Login { get; set; }
        public string Nombre { get; set; }
        public string Rol { get; set; }
    }
}
