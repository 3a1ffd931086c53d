using BelvaTra.Tools;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public partial class WebRpcSubWindow
    {
        /// <summary>
        /// Gives the hosted browser window the keyboard focus; nothing happens before it is created.
        /// </summary>
        public void SetActivity()
        {
            if (_webWindow == System.IntPtr.Zero || !WinApi.IsWindow(_webWindow))
            {
                return;
            }
            WinApi.SetFocus(_webWindow);
        }
    }
}
