using System;
using System.Windows.Threading;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// The "external" object of the miniblink pages: the applet call (_hycallpc_) is handed to
    /// actOnCall on the thread that created the object.
    /// </summary>
    public class AppletJsCallObject : DispatcherObject
    {
        public Action<string> actOnCall;

        public void _hycallpc_(string urlParam)
        {
            Dispatcher?.BeginInvoke(new Action(() => actOnCall?.Invoke(urlParam)));
        }
    }
}
