/*
 * Serializes an ad award task request as a JCE struct: ReadFrom and WriteTo map its five
 * properties to tags 0 through 4 in the same order, so the two methods must change together.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    public class AdAwardTaskReq : JceStruct
    {
        public int ReqAdvType { get; set; }

        public string ADuUid { get; set; } = "";

        public string TaskId { get; set; } = "";

        public int iBusiness { get; set; }

        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            // Each read passes in the current value, so a new instance keeps its zero or empty
            // default when a tag is absent.
            ReqAdvType = ins.Read(ReqAdvType, 0, false);
            ADuUid = ins.Read(ADuUid, 1, false);
            TaskId = ins.Read(TaskId, 2, false);
            iBusiness = ins.Read(iBusiness, 3, false);
            iReqId = ins.Read(iReqId, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(ReqAdvType, 0);
            ous.Write(ADuUid, 1, true);
            ous.Write(TaskId, 2, true);
            ous.Write(iBusiness, 3);
            ous.Write(iReqId, 4);
        }
    }
}
