using System;
using System.Runtime.InteropServices;

namespace Zenterix.WatchFrame.ExpressLotteryView
{
    // The tick count the pane's timers compare against (milliseconds since the machine started).
    static class Win32
    {
        [DllImport("Kernel32.dll")]
        public static extern UInt64 GetTickCount64();
    }
}
