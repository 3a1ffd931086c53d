/*
 * Batches AdTaskReq entries into one JCE struct and sends the whole list under tag 0. The list is
 * null until assigned or read.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Req
{
    public class AdTaskBatchReq : JceStruct
    {
        public List<AdTaskReq> adTaskReqs{ get; set; }
        public override void ReadFrom(JceInputStream ins)
        {
            adTaskReqs = ins.Read(adTaskReqs, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(adTaskReqs, 0);
        }
    }
}
