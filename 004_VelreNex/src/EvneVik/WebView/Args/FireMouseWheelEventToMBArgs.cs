/*
 * Carries a wheel event's position, delta and flags as Jce tags 0 to 3, all required on read.
 * Unlike the mouse event, X takes tag 0.
 */
using System;
using EvneVik.WebView.Rpc;
using Wup.Jce;

namespace EvneVik.WebView.Args
{
    public class FireMouseWheelEventToMbArgs : EventMessageArgs
    {
        public int X { get; set; }

        public int Y { get; set; }

        public int Delta { get; set; }

        public uint Flags { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(X, 0);
            _os.Write(Y, 1);
            _os.Write(Delta, 2);
            _os.Write(Flags, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            X = _is.Read(X, 0, true);
            Y = _is.Read(Y, 1, true);
            Delta = _is.Read(Delta, 2, true);
            Flags = _is.Read(Flags, 3, true);
        }
    }
}
