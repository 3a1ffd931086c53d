using System;
using static BelvaTra.Tools.WinApi;

namespace BelvaTra.Tools {
    public partial class SystemTimerHelp {
        /// <summary>
        /// Safe to call more than once; the id is cleared after the first.
        /// </summary>
        public void Stop() {
            if (_timerId != IntPtr.Zero) {
                KillTimer(IntPtr.Zero, _timerId);
            }
            _timerId = IntPtr.Zero;
            _isStart = false;
        }
    }
}
