/*
 * Lets a content page set the text of the master page's lblMapPath label.
 */
using System.Web.UI;

public partial class Site : MasterPage
{
    public void SetMapPath(string ruta)
    {
        lblMapPath.Text = ruta;
    }
}
