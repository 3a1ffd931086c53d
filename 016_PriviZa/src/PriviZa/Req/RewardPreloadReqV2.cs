/*
 * Second form of the reward preload request: in place of a preload list it sends a slot code and
 * count, a cache key, a string-to-string passthrough map and a request id next to the nested
 * AdvReq.
 */
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Req
{
    public class RewardPreloadReqV2 : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }

        public string SlotCode { get; set; } = "";

        public int SlotCnt { get; set; }

        public string CacheKey { get; set; } = "";

        public Dictionary<string, string> Passthrough { get; set; }

        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = (AdvReq)ins.Read(AdvReqInfo, 0, false);
            // SlotCnt is declared after SlotCode but takes tag 1, while SlotCode takes tag 2;
            // ReadFrom and WriteTo agree on this, and any change must keep them aligned.
            SlotCnt = ins.Read(SlotCnt, 1, false);
            SlotCode = ins.Read(SlotCode, 2, false);
            CacheKey = ins.Read(CacheKey, 3, false);
            Passthrough = (Dictionary<string, string>)ins.Read(Passthrough, 4, false);
            iReqId = ins.Read(iReqId, 5, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvReqInfo, 0);
            ous.Write(SlotCnt, 1);
            ous.Write(SlotCode, 2, true);
            ous.Write(CacheKey, 3, true);
            ous.Write((IDictionary)Passthrough, 4);
            ous.Write(iReqId, 5);
        }
    }
}
