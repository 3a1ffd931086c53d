/*
 * Wraps a single 32-bit count of new messages under JCE tag 0. ReadFrom and WriteTo mirror each
 * other, so a round trip preserves the value.
 */
using System;
using Wup.Jce;

namespace VelreNex.IM
{
    public class MsgCountToWeb : JceStruct
    {
        public Int32 iNewMsgTotal { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iNewMsgTotal = _is.Read(iNewMsgTotal, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iNewMsgTotal, 0);
        }
    }
}
