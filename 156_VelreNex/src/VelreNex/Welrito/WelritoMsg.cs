/*
 * Pairs an int message type at tag 0 with a byte list at tag 1; the list starts null, and ReadFrom
 * casts the read result back to List<byte>.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Welrito
{
    public class WelritoMsg : JceStruct
    {
        public int iMsgType { get; set; } = default;

        public List<byte> vData { get; set; } = null;


        public override void ReadFrom(JceInputStream _is)
        {
            iMsgType = _is.Read(iMsgType, 0, false);
            vData = (List<byte>) _is.Read(vData, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMsgType, 0);
            _os.Write(vData, 1);
        }
    }
}
