/*
 * Passes each _hycallpc_ string to the actOnCall callback on the thread of the dispatcher this
 * object belongs to.
 */
using System;
using System.IO.Pipes;
using System.Windows.Threading;

namespace BelvaTra.WebViewProxy.Applet
{
    class AppletJsObject : DispatcherObject
    {
        public Action<string> actOnCall;
        public void _hycallpc_(string urlParam)
        {
          
            // This is queued, so the call returns before the callback runs.
            Dispatcher?.BeginInvoke(new Action(() => {

                actOnCall?.Invoke(urlParam);
            
            }));
        }
    }
}
