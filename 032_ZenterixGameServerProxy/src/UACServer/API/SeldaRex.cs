/*
 * Declares HuyasvcLaunch, a stdcall native function that takes a path, a command line and a
 * working directory as UTF-16 strings and returns an int.
 */
using System.Runtime.InteropServices;

namespace Zenterix.GameServerProxy.UACServer.API
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate int HuyasvcLaunch([MarshalAs(UnmanagedType.LPWStr)] string path,
        [MarshalAs(UnmanagedType.LPWStr)] string cmdline,
        [MarshalAs(UnmanagedType.LPWStr)] string workDir);
}
