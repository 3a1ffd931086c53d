/*
 * Builds the live page header ad request: a nested AdvReq, a trace id, a list of
 * LivepageHeaderAdInfo entries and a request id, under tags 0 to 3.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Req
{
    public class LivepageHeaderReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }

        public string TraceId { get; set; } = "";

        public List<LivepageHeaderAdInfo> info { get; set; }

        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = (AdvReq)ins.Read(AdvReqInfo, 0, false);
            TraceId = ins.Read(TraceId, 1, false);
            info = (List<LivepageHeaderAdInfo>)ins.Read(info, 2, false);
            iReqId = ins.Read(iReqId, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvReqInfo, 0);
            ous.Write(TraceId, 1, true);
            // The list goes through the object overload of Write; info has no initializer and
            // stays null until assigned or read.
            ous.Write((object)info, 2);
            ous.Write(iReqId, 3);
        }
    }
}
