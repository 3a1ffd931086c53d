/*
 * Requests a notify popup ad: a nested AdvReq and a trace id, then a slot code, a slot count and
 * an id under tags 2 to 4, the same three fields that HomepageHeaderAdInfo holds at tags 0 to 2.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    public class NotifyPopupReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }

        public string TraceId { get; set; } = "";

        public string sSlotCodes { get; set; } = "";

        public int iSlotCnts { get; set; }

        public int iId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = (AdvReq)ins.Read(AdvReqInfo, 0, false);
            TraceId = ins.Read(TraceId, 1, false);
            sSlotCodes = ins.Read(sSlotCodes, 2, false);
            iSlotCnts = ins.Read(iSlotCnts, 3, false);
            iId = ins.Read(iId, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            // AdvReqInfo has no initializer, so it is null until assigned or read.
            ous.Write((JceStruct)AdvReqInfo, 0);
            ous.Write(TraceId, 1, true);
            ous.Write(sSlotCodes, 2, true);
            ous.Write(iSlotCnts, 3);
            ous.Write(iId, 4);
        }
    }
}
