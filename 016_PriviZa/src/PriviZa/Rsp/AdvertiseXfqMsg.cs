/*
 * Wraps a single AdvertiseInfo at tag 0, shaped like ChatXfqReq, which wraps a lone AdvReq the
 * same way.
 */
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseXfqMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvInfo, 0);
        }
    }
}
