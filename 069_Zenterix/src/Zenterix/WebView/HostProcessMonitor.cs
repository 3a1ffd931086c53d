/*
 * Watches one process by id on a background thread and raises OnHostProcessExit about two seconds
 * after that process ends. If the process cannot be found or waited on, the exception is logged
 * and the event is never raised.
 */
using System;
using System.Diagnostics;
using System.Threading;
using BelvaTra.Log;

namespace Zenterix.WebView {
    class HostProcessMonitor {
        private int hostProcessId;

        private Thread checkThread;
        public event EventHandler OnHostProcessExit;

        public HostProcessMonitor(int pid) {
            hostProcessId = pid;
        }

        public void Start() {
            checkThread = new Thread(CheckThreadRun);
            // As a background thread it does not keep the helper alive after the UI shuts down.
            checkThread.IsBackground = true;
            checkThread.Start();
        }

        private void CheckHostProcess() {
            // Throws if no process has this id, for example when the parent has already exited.
            // The catch below then logs it, and no exit event follows.
            Process p = Process.GetProcessById(hostProcessId);
            p.WaitForExit();
            Thread.Sleep(2000);
        }

        private void CheckThreadRun() {
            try {
                CheckHostProcess();
                OnHostProcessExit?.Invoke(this, null);
            }
            catch (Exception e) {
                Logging.Impl.Exception($"CheckThreadRun exception : {e.Message}");
                Trace.WriteLine($"[Dev] HostProcessMonitor CheckThreadRun：{e.Message}");
            }
        }
    }
}
