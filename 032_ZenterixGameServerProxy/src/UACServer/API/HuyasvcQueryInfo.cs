/*
 * A stdcall native query that fills an SdkHuyasvcInfo by reference, given a length argument, and
 * returns a one-byte boolean.
 */
using System.Runtime.InteropServices;
using Zenterix.GameServerProxy.UACServer.Models;

namespace Zenterix.GameServerProxy.UACServer.API
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    [return: MarshalAs(UnmanagedType.I1)]
    internal delegate bool HuyasvcQueryInfo(ref SdkHuyasvcInfo info, uint infoLen);
}
