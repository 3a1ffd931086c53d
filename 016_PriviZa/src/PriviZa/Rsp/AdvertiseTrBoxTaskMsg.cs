/*
 * Task message carrying one AdvertiseInfo at tag 0, an int FormId at tag 1 and a UuidKey string at
 * tag 2, read and written in that tag order.
 */
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseTrBoxTaskMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }

        public int FormId { get; set; }

        public string UuidKey { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            FormId = ins.Read(FormId, 1, false);
            UuidKey = ins.Read(UuidKey, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvInfo, 0);
            ous.Write(FormId, 1);
            ous.Write(UuidKey, 2, true);
        }
    }
}
