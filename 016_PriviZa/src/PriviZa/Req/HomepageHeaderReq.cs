/*
 * Builds the homepage header ad request: a nested AdvReq, a trace id, a list of
 * HomepageHeaderAdInfo slot entries and a request id, under tags 0 to 3.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Req
{
    public class HomepageHeaderReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }

        public string TraceId { get; set; } = "";

        public List<HomepageHeaderAdInfo> info { get; set; }

        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = (AdvReq)ins.Read(AdvReqInfo, 0, false);
            TraceId = ins.Read(TraceId, 1, false);
            info = (List<HomepageHeaderAdInfo>)ins.Read(info, 2, false);
            iReqId = ins.Read(iReqId, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvReqInfo, 0);
            ous.Write(TraceId, 1, true);
            // The object cast routes the list to the general Write overload; info has no
            // initializer and starts null until assigned or read.
            ous.Write((object)info, 2);
            ous.Write(iReqId, 3);
        }
    }
}
