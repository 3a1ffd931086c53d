/*
 * Wraps a single nested AdvReq under tag 0, written as a JceStruct and cast back to AdvReq on
 * read.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    public class ChatXfqReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = (AdvReq)ins.Read(AdvReqInfo, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvReqInfo, 0);
        }
    }
}
