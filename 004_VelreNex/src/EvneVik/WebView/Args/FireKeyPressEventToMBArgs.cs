/*
 * Carries a key-press code string, flags and a system-key flag as Jce tags 0 to 2, and ReadFrom
 * marks every tag as required, the Code string included.
 */
using System;
using EvneVik.WebView.Rpc;
using Wup.Jce;

namespace EvneVik.WebView.Args
{
    public class FireKeyPressEventToMbArgs : EventMessageArgs
    {
        public string Code { get; set; }

        public uint Flags { get; set; }

        public bool SystemKey { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Code, 0, true);
            _os.Write(Flags, 1);
            _os.Write(SystemKey, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            Code = _is.Read(Code, 0, true);
            Flags = _is.Read(Flags, 1, true);
            SystemKey = _is.Read(SystemKey, 2, true);
        }
    }
}
