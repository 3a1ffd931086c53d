/*
 * Carries one ad task request as a JCE struct with seven tagged fields; AdTaskBatchReq holds a
 * list of these.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    public class AdTaskReq : JceStruct
    {
        public int ReqAdvType { get; set; }

        public string sTaskId { get; set; } = "";

        public string sTraceId { get; set; } = "";

        public string sAdId { get; set; } = "";

        public int iBusiness { get; set; }

        public string SlotCode { get; set; } = "";

        public string AdvUuid { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            // Tag numbers, not declaration order, fix the wire layout: iBusiness is declared fifth
            // but uses tag 1, and ReadFrom and WriteTo must keep the same tag for each property.
            ReqAdvType = ins.Read(ReqAdvType, 0, false);
            iBusiness = ins.Read(iBusiness, 1, false);
            sTaskId = ins.Read(sTaskId, 2, false);
            sTraceId = ins.Read(sTraceId, 3, false);
            sAdId = ins.Read(sAdId, 4, false);
            SlotCode = ins.Read(SlotCode, 5, false);
            AdvUuid = ins.Read(AdvUuid, 6, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            // Written in ascending tag order, matching ReadFrom.
            ous.Write(ReqAdvType, 0);
            ous.Write(iBusiness, 1);
            ous.Write(sTaskId, 2, true);
            ous.Write(sTraceId, 3, true);
            ous.Write(sAdId, 4, true);
            ous.Write(SlotCode, 5, true);
            ous.Write(AdvUuid, 6, true);
        }
    }
}
