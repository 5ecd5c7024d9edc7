using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL;

public static class Util
{
    /// <summary>Corta la petición con HTTP 403 si el usuario conectado no tiene acceso a la página.</summary>
    public static void ValidarUsuarioAcceso(string pagina)
    {
        Usuarios objUsuario = TraerUsuario();
        if (objUsuario == null || !new UsuariosBL().TieneAcceso(objUsuario, pagina))
        {
            HttpContext.Current.Response.StatusCode = 403;
            HttpContext.Current.Response.End();
        }
    }

    public static Usuarios TraerUsuario()
    {
        string login = HttpContext.Current.User == null ? null : HttpContext.Current.User.Identity.Name;
        return new UsuariosBL().ListarUsuarios().Find(objUsuario => objUsuario.Login == login);
    }

    /// <summary>Muestra un mensaje y devuelve false si alguna caja llena no tiene una fecha.</summary>
    public static bool FechasValidas(Page pagina, params TextBox[] cajas)
    {
        DateTime fecha;
        foreach (TextBox caja in cajas)
            if (!caja.Text.Equals(string.Empty) && !DateTime.TryParse(caja.Text, out fecha))
            {
                Mensaje.MessageBox(Constantes.TraerMensajeFechaInvalida(), pagina);
                return false;
            }
        return true;
    }

    public static void AgregarSeleccione(ListControl lista, string texto, string valor)
    {
        lista.Items.Insert(0, new ListItem(texto, valor));
        lista.SelectedIndex = 0;
    }
}
