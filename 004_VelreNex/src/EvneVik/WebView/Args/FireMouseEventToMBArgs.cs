/*
 * Carries a mouse message code, X and Y position and flags as Jce tags 0 to 3, all required on
 * read. Tag 0 is the message here, not a coordinate.
 */
using System;
using EvneVik.WebView.Rpc;
using Wup.Jce;

namespace EvneVik.WebView.Args
{
    public class FireMouseEventToMbArgs : EventMessageArgs
    {
        public uint Message { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public uint Flags { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Message, 0);
            _os.Write(X, 1);
            _os.Write(Y, 2);
            _os.Write(Flags, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            Message = _is.Read(Message, 0, true);
            X = _is.Read(X, 1, true);
            Y = _is.Read(Y, 2, true);
            Flags = _is.Read(Flags, 3, true);
        }
    }
}
