/*
 * Combinable bits matching the Windows shell-link GetPath options.
 */
using System;

namespace BelvaTra.Tools
{
    [Flags()]
    internal enum SlgpFlags
    {
        ShortPath = 0x1,
        UncPriority = 0x2,
        RawPath = 0x4,
        RelativePriority = 0x8
    }
}
