/*
 * Shows text in a startup alert, with JavaScriptStringEncode keeping any quote in it from ending
 * the script literal.
 */
using System.Web;
using System.Web.UI;

public static class Mensaje
{
    public static void MessageBox(string texto, Page pagina)
    {
        pagina.ClientScript.RegisterStartupScript(pagina.GetType(), "mensaje", "alert('" + HttpUtility.JavaScriptStringEncode(texto) + "');", true);
    }
}
