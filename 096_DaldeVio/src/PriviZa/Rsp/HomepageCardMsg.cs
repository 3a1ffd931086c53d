using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class HomepageCardMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvInfo = (AdvertiseInfo)ins.Read(this.AdvInfo, 0, false);
            this.AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(this.AdvVideoInfo, 1, false);
            this.QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(this.QrCodeInfo, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.AdvInfo, 0);
            ous.Write((JceStruct)this.AdvVideoInfo, 1);
            ous.Write((JceStruct)this.QrCodeInfo, 2);
        }
    }
}
