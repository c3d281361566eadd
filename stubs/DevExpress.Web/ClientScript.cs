// Stand-in for DevExpress: the client objects of the controls, named by ClientInstanceName.
using System.Web.UI;

namespace DevExpress.Web
{
    internal static class ClientScript
    {
        /// <summary>
        /// Here PerformCallback posts the whole page back, with its argument prefixed by C.
        /// DevExpress instead sends a callback that re-renders only the grid.
        /// </summary>
        private const string Library =
            "var dx = {\n" +
            " editor: function (id) { var e = document.getElementById(id); return { GetText: function () { return e.value; }, GetValue: function () { return e.value; } }; },\n" +
            " panel: function (id) { var e = document.getElementById(id), v = document.getElementById(id + '_v');\n" +
            "  return { Show: function () { e.style.display = 'block'; if (v) v.value = '1'; }, Hide: function () { e.style.display = 'none'; if (v) v.value = ''; } }; },\n" +
            " grid: function (uid, p) { p.PerformCallback = function (arg) { __doPostBack(uid, 'C' + arg); }; return p; }\n" +
            "};\n";

        /// <summary>The name of the control's client object: its ClientInstanceName, else its ClientID.</summary>
        public static string Name(Control control, string clientInstanceName)
        {
            return string.IsNullOrEmpty(clientInstanceName) ? control.ClientID : clientInstanceName;
        }

        public static void Register(Control control, string clientInstanceName, string clientObject)
        {
            string name = Name(control, clientInstanceName);
            control.Page.ClientScript.RegisterClientScriptBlock(typeof(ClientScript), "dx", Library, true);
            control.Page.ClientScript.RegisterStartupScript(typeof(ClientScript), control.UniqueID, "window['" + name + "'] = " + clientObject + ";", true);
        }
    }
}
