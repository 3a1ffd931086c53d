/*
 * Requests reward ad preloading: a nested AdvReq, a list of LiveAdPreloadPushInfo entries from the
 * AD namespace, and a trace id, under tags 0 to 2.
 */
using AD;
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Req
{
    public class RewardPreloadReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }

        public List<LiveAdPreloadPushInfo> vPreloadInfo { get; set; }

        public string Traceid { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = (AdvReq)ins.Read(AdvReqInfo, 0, false);
            vPreloadInfo = (List<LiveAdPreloadPushInfo>)ins.Read(vPreloadInfo, 1, false);
            Traceid = ins.Read(Traceid, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvReqInfo, 0);
            ous.Write((object)vPreloadInfo, 1);
            // Here the trace id sits at tag 2 after the list, while BigCardReq, HomepageHeaderReq
            // and NotifyPopupReq put TraceId at tag 1.
            ous.Write(Traceid, 2, true);
        }
    }
}
