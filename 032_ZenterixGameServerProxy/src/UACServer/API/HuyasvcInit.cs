/*
 * Native function signatures. VerifyCb is a cdecl callback that maps one pointer to another, and a
 * delegate passed to native code must stay referenced while that code may call it.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenterix.GameServerProxy.UACServer.API
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate IntPtr VerifyCb(IntPtr nonce);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate int HuyasvcInit(VerifyCb cb, [MarshalAs(UnmanagedType.LPWStr)] string svcDir);
}
