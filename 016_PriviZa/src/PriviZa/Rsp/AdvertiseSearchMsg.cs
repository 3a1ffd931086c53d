/*
 * Search ad result: one AdvertiseInfo at tag 0 and a request id at tag 1, the same shape as
 * SearchReq with AdvReq replaced by AdvertiseInfo.
 */
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseSearchMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }

        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            iReqId = ins.Read(iReqId, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvInfo, 0);
            ous.Write(iReqId, 1);
        }
    }
}
