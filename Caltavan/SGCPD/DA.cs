/*
 * All SQL in these modules goes through Conexion, which opens a new connection per call and
 * disposes of it on return. Consultar fills a DataTable, Ejecutar runs a statement for its
 * affected-row count, and Listar maps Consultar's rows onto objects by column name. MaestrosDA and
 * DocumentoAdjunto_TempDA hold only fixed SQL text and pass anonymous or entity objects as
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Reflection;
using Caltavan.SGCPD.BE;
using Npgsql;

namespace Caltavan.SGCPD.DA
{
    /// <summary>
    /// Acceso a PostgreSQL (cadena "SGCPD" del Web.config). Cada propiedad pública de objParametros
    /// se pasa como parámetro @Nombre de la consulta.
    /// </summary>
    public static class Conexion
    {
        private static NpgsqlCommand CrearComando(NpgsqlConnection cn, string sql, object objParametros)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, cn);
            // Every public property is added as a parameter, whether or not the SQL uses it. A
            // null value becomes DBNull.Value, so it is sent as SQL NULL.
            if (objParametros != null)
                foreach (PropertyInfo prop in objParametros.GetType().GetProperties())
                    cmd.Parameters.AddWithValue(prop.Name, prop.GetValue(objParametros, null) ?? DBNull.Value);
            return cmd;
        }

        public static DataTable Consultar(string sql, object objParametros = null)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SGCPD"].ConnectionString))
            {
                DataTable dt = new DataTable();
                // No Open call is needed here, because the data adapter opens the closed
                // connection itself for Fill and closes it afterwards.
                new NpgsqlDataAdapter(CrearComando(cn, sql, objParametros)).Fill(dt);
                return dt;
            }
        }

        public static int Ejecutar(string sql, object objParametros)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SGCPD"].ConnectionString))
            {
                // ExecuteNonQuery, unlike Fill, requires an open connection.
                cn.Open();
                // Returns the number of rows the server reports as affected;
                // DocumentoAdjunto_TempDA discards it.
                return CrearComando(cn, sql, objParametros).ExecuteNonQuery();
            }
        }

        public static List<T> Listar<T>(string sql, object objParametros = null) where T : new()
        {
            List<T> lst = new List<T>();
            foreach (DataRow fila in Consultar(sql, objParametros).Rows)
            {
                T obj = new T();
                // Every column the query returns must match a public instance property of T by
                // name, ignoring case; for example, column idarea fills IdArea. A column with no
                // such property makes GetProperty return null, and the SetValue call then throws.
                foreach (DataColumn col in fila.Table.Columns)
                    typeof(T).GetProperty(col.ColumnName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance).SetValue(obj, fila[col], null);
                lst.Add(obj);
            }
            return lst;
        }
    }

    public class MaestrosDA
    {
        public DataTable ListarGerencia()
        {
            return Conexion.Consultar("SELECT idgerencia, descripcion FROM gerencia ORDER BY descripcion");
        }

        public List<Parametros> ListarParametrosxTipo(string tipo)
        {
            return Conexion.Listar<Parametros>("SELECT valor, descripcion FROM parametro WHERE tipo = @Tipo ORDER BY valor", new { Tipo = tipo });
        }

        public List<TipoProceso> ListarTipoProceso()
        {
            return Conexion.Listar<TipoProceso>("SELECT idtipoproceso, descripcion FROM tipoproceso ORDER BY descripcion");
        }

        public List<MaeArchivo> ListarMaeArchivo()
        {
            return Conexion.Listar<MaeArchivo>("SELECT idarchivo, descripcion FROM archivo ORDER BY descripcion");
        }
    }

    public class DocumentoAdjunto_TempDA
    {
        public void Insertar(DocumentoAdjunto_Temp obj)
        {
            Conexion.Ejecutar("INSERT INTO documentoadjunto_temp (iddocumento_temp, nombrearchivo, nombreinterno, ruta) VALUES (@IdDocumento_Temp, @NombreArchivo, @NombreInterno, @Ruta)", obj);
        }

        public void Eliminar(int id)
        {
            Conexion.Ejecutar("DELETE FROM documentoadjunto_temp WHERE iddocumentoadjunto_temp = @Id", new { Id = id });
        }
    }
}
