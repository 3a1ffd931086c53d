// Stand-in for SevenZipSharp's ProgressEventArgs: how far an extraction has got, in percent of the
// archive's unpacked size, and by how much that rose since the last event.
using System;

namespace SevenZip
{
    public sealed class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(byte percentDone, byte percentDelta)
        {
            PercentDone = percentDone;
            PercentDelta = percentDelta;
        }

        public byte PercentDone { get; }

        public byte PercentDelta { get; }
    }
}
