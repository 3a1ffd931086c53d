/*
 * Wraps a list of AdTaskReq entries and a trace id under tags 0 and 1; the list has no initializer
 * and starts null.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Req
{
    public class AdTaskBatchReq : JceStruct
    {
        public List<AdTaskReq> adTaskReqs { get; set; }

        public string TraceId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            adTaskReqs = (List<AdTaskReq>)ins.Read(adTaskReqs, 0, false);
            TraceId = ins.Read(TraceId, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((object)adTaskReqs, 0);
            ous.Write(TraceId, 1, true);
        }
    }
}
