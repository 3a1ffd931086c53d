/*
 * Search ad request holding a nested AdvReq at tag 0 and a request id at tag 1; AdvertiseSearchMsg
 * has the same two-tag shape with an AdvertiseInfo.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    public class SearchReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }

        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = (AdvReq)ins.Read(AdvReqInfo, 0, false);
            iReqId = ins.Read(iReqId, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvReqInfo, 0);
            ous.Write(iReqId, 1);
        }
    }
}
