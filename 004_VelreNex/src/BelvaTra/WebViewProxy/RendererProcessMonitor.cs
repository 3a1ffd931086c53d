/*
 * Waits on a background thread for one Process to exit, then raises OnRendererProcessExit once,
 * with this as sender and null arguments. Exceptions from WaitForExit are swallowed, so the event
 * is raised even when waiting fails. Subscribe before calling Start, since the event fires only
 * once.
 */
using System.Diagnostics;
using System.Threading;

namespace BelvaTra.WebViewProxy{
    class RendererProcessMonitor
    {
        private Thread checkThread;
        private Process _process;
        public event System.EventHandler OnRendererProcessExit;

        public RendererProcessMonitor(Process process)
        {
            _process = process;
        }

        public void Start()
        {
            checkThread = new Thread(CheckThreadRun);
            checkThread.IsBackground = true;
            checkThread.Start();
        }

        private void CheckRendererProcess()
        {
            try
            {
                _process.WaitForExit();
            }
            catch
            {
            }
        }

        private void CheckThreadRun()
        {
            Trace.WriteLine("[Tmq] CheckThreadRun");
            CheckRendererProcess();
            OnRendererProcessExit?.Invoke(this, null);
        }
    }
}
