/*
 * Exposes a named script object whose property lookups are passed to a browser host. When there is
 * no host, every property reports as undefined.
 */
using EvneVik.WebView.Args;
using Zenterix.IPC.WebView.Js;
using UIBrowserHost = BelvaTra.WebView.UI.WebViewBaseHost;

namespace BelvaTra.WebView.Js;

internal class RpcJsExternalObject : JsExternalObject
{
    /// <summary>
    /// This may be null. In that case lookups never reach a host.
    /// </summary>
    private UIBrowserHost? _browserHost;

    public RpcJsExternalObject(UIBrowserHost? browserHost)
    {
        _browserHost = browserHost;
    }

    public override JsObjectPropertyInfo GetPropertyInfo(string propertyName)
    {
        // Undefined is the default answer when no host is set.
        var propertyInfo = JsObjectPropertyInfo.UndefinedProperty;

        if (_browserHost is not null)
        {
            // The object's own name is sent along, so the host can tell which object is being
            // asked.
            var args = new GetJsObjectPropertyArgs {ObjectName = ObjectName, PropertyName = propertyName};
            propertyInfo = _browserHost.OnScriptGetProperty(args);
        }

        return propertyInfo;
    }
}
