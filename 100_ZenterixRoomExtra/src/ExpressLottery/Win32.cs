/*
 * Declares P/Invoke access to the Windows tick counters, which return milliseconds since system
 * start: the 32-bit version wraps after about 49.7 days, the 64-bit version does not wrap in
 * practice.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenterix.RoomExtra.ExpressLottery
{
    class Win32
    {
        [DllImport("Kernel32.dll")]
        public static extern uint GetTickCount();

        [DllImport("Kernel32.dll")]
        public static extern UInt64 GetTickCount64();
    }
}
