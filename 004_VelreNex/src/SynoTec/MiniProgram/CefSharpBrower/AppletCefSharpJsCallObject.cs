using System;

namespace SynoTec.MiniProgram.CefSharpBrower
{
    /// <summary>
    /// The "external" object the page calls: the applet call (_hycallpc_), the state it sets and
    /// its contents request, each handed on to what the view registered.
    /// </summary>
    public class AppletCefSharpJsCallObject
    {
        public Action<string> actOnCall;
        public Action<string, Object> stateOnCall;
        public Action getContentsOnCall;

        public void _hycallpc_(string urlParam)
        {
            actOnCall?.Invoke(urlParam);
        }

        public void setState(string key, Object value)
        {
            stateOnCall?.Invoke(key, value);
        }

        public void getContents()
        {
            getContentsOnCall?.Invoke();
        }
    }
}
