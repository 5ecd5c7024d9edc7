// Stand-in for the Anthem.NET callback library, which no package registry serves. Its controls are the
// Web Forms controls with Anthem's UpdateAfterCallBack property; every event posts the whole page back,
// so each control is rendered again whatever that property says.
using System;
using System.Web;
using System.Web.UI;

namespace Anthem
{
    public static class Manager
    {
        public static void RegisterStartupScript(Type type, string key, string script, bool addScriptTags)
        {
            ((Page)HttpContext.Current.Handler).ClientScript.RegisterStartupScript(type, key, script, addScriptTags);
        }
    }

    public class Button : System.Web.UI.WebControls.Button { public bool UpdateAfterCallBack { get; set; } }

    public class Panel : System.Web.UI.WebControls.Panel { public bool UpdateAfterCallBack { get; set; } }

    public class GridView : System.Web.UI.WebControls.GridView { public bool UpdateAfterCallBack { get; set; } }

    public class DropDownList : System.Web.UI.WebControls.DropDownList { public bool UpdateAfterCallBack { get; set; } }

    public class TextBox : System.Web.UI.WebControls.TextBox { public bool UpdateAfterCallBack { get; set; } }
}
