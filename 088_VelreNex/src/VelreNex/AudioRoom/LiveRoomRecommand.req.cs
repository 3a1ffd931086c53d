/*
 * Carries one byte list under Jce tag 0; ReadFrom casts the generic Read result back to a typed
 * List of bytes.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.AudioRoom
{
    public sealed class LiveRoomRecommandeEnter : JceStruct
    {
        public List<byte> vData { get;set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vData, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            vData = (List<byte>)_is.Read(vData, 0, false);
        }
    }
}
