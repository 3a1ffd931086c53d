/*
 * One entry of the AdvertiseSmallWindmillMsg list: an AdvertiseInfo at tag 0 and an
 * AdvertiseVideoInfo at tag 1, both null until assigned or read and both cast back after reading.
 */
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class SmallWindmillMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }

        public AdvertiseVideoInfo AdvVideoInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(AdvVideoInfo, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvInfo, 0);
            ous.Write((JceStruct)AdvVideoInfo, 1);
        }
    }
}
