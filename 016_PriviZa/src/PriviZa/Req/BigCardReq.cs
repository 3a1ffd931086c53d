/*
 * Pairs a nested AdvReq with a trace id under tags 0 and 1; the AdvReq goes through the JceStruct
 * overload of Write and is cast back after reading.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    public class BigCardReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }

        public string TraceId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = (AdvReq)ins.Read(AdvReqInfo, 0, false);
            TraceId = ins.Read(TraceId, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvReqInfo, 0);
            ous.Write(TraceId, 1, true);
        }
    }
}
