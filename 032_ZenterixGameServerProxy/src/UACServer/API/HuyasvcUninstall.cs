/*
 * A stdcall native function that takes no arguments and returns an int.
 */
using System.Runtime.InteropServices;

namespace Zenterix.GameServerProxy.UACServer.API
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate int HuyasvcUninstall();
}
