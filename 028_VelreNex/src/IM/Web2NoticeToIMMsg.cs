/*
 * Holds one 32-bit message type under JCE tag 0, which ReadFrom reads back into the same property
 * that WriteTo emits.
 */
using System;
using Wup.Jce;

namespace VelreNex.IM
{
    public class Web2NoticeToIMMsg : JceStruct
    {
        public Int32 iMsgType { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            iMsgType = _is.Read(iMsgType, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMsgType, 0);
        }
    }
}
