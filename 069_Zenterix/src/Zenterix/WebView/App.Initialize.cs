using System;
using BelvaTra.Log;
using BelvaTra.WebView.Core;

namespace Zenterix.WebView {
    public partial class App {
        /// <summary>
        /// Loads node.dll from beside the program and starts the browser kernel once; later calls only
        /// ask whether it runs. False on any load or init failure.
        /// </summary>
        public bool Initialize() {
            try {
                if (_mNodeDllModuleHandle != IntPtr.Zero)
                    return MBApi.wkeIsInitialize() != 0;

                var nodeDllPath = GetNodeDllPath();
                _mNodeDllModuleHandle = LoadLibrary(nodeDllPath);
                if (_mNodeDllModuleHandle == IntPtr.Zero) {
                    Logging.Impl.Fatal($"Load node Failed! dll=>{nodeDllPath}");
                    return false;
                }

                MBApi.wkeInitialize();
                return MBApi.wkeIsInitialize() != 0;
            }
            catch (Exception ex) {
                Logging.Impl.Fatal($"Initialize wke Failed! exception=>{ex}");
                return false;
            }
        }
    }
}
