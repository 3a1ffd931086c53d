/*
 * Carries a key event's virtual key, flags and system-key flag as Jce tags 0 to 2, written and
 * read in the same order, and ReadFrom marks all three as required.
 */
using System;
using Wup.Jce;
using EvneVik.WebView.Rpc;

namespace EvneVik.WebView.Args
{
    public class FireKeyEventToMbArgs : EventMessageArgs
    {
        public uint VirtualKey { get; set; }

        public uint Flags { get; set; }

        public bool SystemKey { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(VirtualKey, 0);
            _os.Write(Flags, 1);
            _os.Write(SystemKey, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            VirtualKey = _is.Read(VirtualKey, 0, true);
            Flags = _is.Read(Flags, 1, true);
            SystemKey = _is.Read(SystemKey, 2, true);
        }
    }
}
