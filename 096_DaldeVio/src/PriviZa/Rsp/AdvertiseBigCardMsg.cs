using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseBigCardMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }
        /// <summary>
        /// This is a public field, not a property, unlike its neighbours. It is still serialized at
        /// tag 3.
        /// </summary>
        public Config.AdvertiseSoundInfo SoundInfo;
        public string TraceId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvInfo = (AdvertiseInfo)ins.Read(this.AdvInfo, 0, false);
            this.AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(this.AdvVideoInfo, 1, false);
            this.QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(this.QrCodeInfo, 2, false);
            this.SoundInfo = (Config.AdvertiseSoundInfo)ins.Read(this.SoundInfo, 3, false);
            this.TraceId = ins.Read(this.TraceId, 4, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.AdvInfo, 0);
            ous.Write((JceStruct)this.AdvVideoInfo, 1);
            ous.Write((JceStruct)this.QrCodeInfo, 2);
            ous.Write((JceStruct)this.SoundInfo, 3);
            ous.Write(this.TraceId, 4, true);
        }

    }
}
