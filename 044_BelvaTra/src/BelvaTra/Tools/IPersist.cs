/*
 * COM IPersist interface, bound by its standard IID, for asking an object for its class ID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BelvaTra.Tools
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0000010c-0000-0000-c000-000000000046")]
    internal interface IPersist
    {
        /// <summary>
        /// PreserveSig stops a failing HRESULT from becoming an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void GetClassID(out Guid pClassID);
    }
}
