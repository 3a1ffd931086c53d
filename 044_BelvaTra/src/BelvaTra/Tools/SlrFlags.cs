/*
 * Combinable bits matching the Windows shell-link Resolve options, each a distinct power of two.
 */
using System;

namespace BelvaTra.Tools
{
    [Flags()]
    internal enum SlrFlags
    {
        NoUi = 0x1,
        AnyMatch = 0x2,
        Update = 0x4,
        NoUpdate = 0x8,
        NoSearch = 0x10,
        NoTrack = 0x20,
        NoLinkInfo = 0x40,
        InvokeMsi = 0x80
    }
}
