/*
 * A stdcall native function that takes a one-byte boolean and returns an int.
 */
using System.Runtime.InteropServices;

namespace Zenterix.GameServerProxy.UACServer.API
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate int HuyasvcInstall([MarshalAs(UnmanagedType.I1)] bool startNow);
}
