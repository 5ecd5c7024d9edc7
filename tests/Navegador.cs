using System.Net;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Drives the running site (sitio.sh start) as a browser does: keeps cookies, and posts a page back with
/// the values of its form fields, changed as the test says.
/// </summary>
public class Navegador
{
    readonly HttpClient cliente = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
    { BaseAddress = new Uri(Environment.GetEnvironmentVariable("SGCPD_URL") ?? "http://127.0.0.1:8080/") };
    public HttpResponseMessage Respuesta;
    public string Html, Url;

    public Navegador(string url) { Abrir(url); }

    public Navegador Abrir(string url)
    {
        Url = url;
        return Pedir(new HttpRequestMessage(HttpMethod.Get, url));
    }

    Navegador Pedir(HttpRequestMessage pedido)
    {
        Respuesta = cliente.Send(pedido);
        Html = Respuesta.Content.ReadAsStringAsync().Result;
        return this;
    }

    /// <summary>A control's name in the form: the page's ones sit inside the master page's placeholder.</summary>
    public string Nombre(string id) => (id.StartsWith("__") || !Html.Contains("ctl00$Contenido$") ? "" : "ctl00$Contenido$") + id;

    /// <summary>Posts the form back; each field is "id=value", a clicked button or __EVENTTARGET=id among them.</summary>
    public Navegador Enviar(params string[] campos) => EnviarArchivo(null, campos);

    public Navegador EnviarArchivo(string archivo, params string[] campos)
    {
        var datos = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input ([^>]*)>"))
            if (!Regex.IsMatch(m.Value, "type=\"(submit|image|file)\""))
                datos[Atributo(m.Value, "name")] = Atributo(m.Value, "value");
        foreach (Match m in Regex.Matches(Html, "<select name=\"([^\"]*)\"(.*?)</select>", RegexOptions.Singleline))
            datos[m.Groups[1].Value] = Atributo(Regex.Match(m.Value, "<option selected[^>]*>").Value is var s && s != "" ? s : Regex.Match(m.Value, "<option[^>]*>").Value, "value");
        foreach (string campo in campos)
        {
            string clave = campo.Split('=')[0], valor = campo.Substring(clave.Length + 1);
            datos[Nombre(clave)] = clave == "__EVENTTARGET" ? Nombre(valor) : valor;
        }
        var contenido = new MultipartFormDataContent();
        foreach (var dato in datos)
            contenido.Add(new StringContent(dato.Value), dato.Key);
        if (archivo != null)
            contenido.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("adjunto de prueba")), "file2", archivo);
        return Pedir(new HttpRequestMessage(HttpMethod.Post, Url) { Content = contenido });
    }

    /// <summary>What a link or a control's script posts: __doPostBack(control, argument).</summary>
    public Navegador Evento(string id, string argumento = "") => Enviar("__EVENTTARGET=" + id, "__EVENTARGUMENT=" + argumento);

    static string Atributo(string etiqueta, string nombre) => WebUtility.HtmlDecode(Regex.Match(etiqueta, nombre + "=\"([^\"]*)\"").Groups[1].Value);

    public string Valor(string id) => Atributo(Regex.Match(Html, "<input [^>]*name=\"" + Regex.Escape(Nombre(id)) + "\"[^>]*>").Value, "value");

    public List<string> Opciones(string id) => Regex.Matches(Regex.Match(Html, "name=\"" + Regex.Escape(Nombre(id)) + "\".*?</select>", RegexOptions.Singleline).Value, "<option[^>]*>([^<]*)<").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();

    /// <summary>The rows of the grid that a select link leads to.</summary>
    public int Filas => Regex.Matches(Html, "Select\\$\\d+&#39;").Count;

    public string Destino => Respuesta.Headers.Location?.ToString();
}
