/*
 * Offline ad message: ad info, video info and QR code info at tags 0 to 2, then a trace id, sound
 * info and a request id at tags 3 to 5, with the same nested types as AdvertiseBannerMsg but no
 * Turn field.
 */
using PriviZa.Config;
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseOfflineMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }

        public AdvertiseVideoInfo AdvVideoInfo { get; set; }

        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }

        public string TraceId { get; set; } = "";

        public AdvertiseSoundInfo SoundInfo { get; set; }

        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(AdvVideoInfo, 1, false);
            QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(QrCodeInfo, 2, false);
            TraceId = ins.Read(TraceId, 3, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 4, false);
            iReqId = ins.Read(iReqId, 5, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            // The four nested structs have no initializers, and each one is written through the
            // JceStruct overload by the explicit cast.
            ous.Write((JceStruct)AdvInfo, 0);
            ous.Write((JceStruct)AdvVideoInfo, 1);
            ous.Write((JceStruct)QrCodeInfo, 2);
            ous.Write(TraceId, 3, true);
            ous.Write((JceStruct)SoundInfo, 4);
            ous.Write(iReqId, 5);
        }
    }
}
