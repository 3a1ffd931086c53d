/*
 * Describes one ad task request as a JCE struct; AdTaskBatchReq sends a list of these.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    public class AdTaskReq : JceStruct
    {
        public int ReqAdvType { get; set; }
        public string sTaskId { get; set; } = "";
        public string sTraceId { get; set; } = "";
        public int iBusiness { get; set; }
        public string sAdId { get; set; } = "";
        /// <summary>
        /// iBusiness is tag 1 although it is declared fourth. The tags, not the declaration order,
        /// fix the wire layout, and WriteTo uses the same mapping.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            ReqAdvType = ins.Read(ReqAdvType, 0, false);
            iBusiness = ins.Read(iBusiness, 1, false);
            sTaskId = ins.Read(sTaskId, 2, false);
            sTraceId = ins.Read(sTraceId, 3, false);
            sAdId = ins.Read(sAdId, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(ReqAdvType, 0);
            ous.Write(iBusiness, 1);
            ous.Write(sTaskId, 2);
            ous.Write(sTraceId, 3);
            ous.Write(sAdId, 4);
        }
    }
}
