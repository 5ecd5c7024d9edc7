// Stand-in for the site's own sign-in, which is not part of this module: it signs in the login named in
// the query parameter "usuario" and keeps it in a cookie for later requests. Nobody else is signed in.
using System;
using System.Security.Principal;
using System.Web;

namespace Acceso
{
    public class ModuloAcceso : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.AuthenticateRequest += delegate
            {
                HttpContext ctx = app.Context;
                string login = ctx.Request.QueryString["usuario"];
                if (login != null)
                    ctx.Response.Cookies.Add(new HttpCookie("usuario", login));
                else if (ctx.Request.Cookies["usuario"] != null)
                    login = ctx.Request.Cookies["usuario"].Value;
                if (!String.IsNullOrEmpty(login))
                    ctx.User = new GenericPrincipal(new GenericIdentity(login), new string[0]);
            };
        }

        public void Dispose() { }
    }
}
