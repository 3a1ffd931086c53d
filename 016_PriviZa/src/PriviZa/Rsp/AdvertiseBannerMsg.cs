/*
 * Banner ad message in JCE form: an AdvertiseInfo, an AdvertiseVideoInfo, a Turn value, an
 * AdvertiseQrCodeInfo, an AdvertiseSoundInfo, a trace id and a request id under tags 0 to 6.
 */
using PriviZa.Config;
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseBannerMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }

        public AdvertiseVideoInfo AdvVideoInfo { get; set; }

        /// <summary>
        /// Turn starts at 1 rather than 0, and ReadFrom passes that value in, so a new instance
        /// keeps 1 when tag 2 is absent.
        /// </summary>
        public int Turn { get; set; } = 1;

        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }

        public AdvertiseSoundInfo SoundInfo { get; set; }

        public string TraceId { get; set; } = "";

        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            // Each nested struct is read with the current property as its template and cast back;
            // all four start null.
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(AdvVideoInfo, 1, false);
            Turn = ins.Read(Turn, 2, false);
            QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(QrCodeInfo, 3, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 4, false);
            TraceId = ins.Read(TraceId, 5, false);
            iReqId = ins.Read(iReqId, 6, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvInfo, 0);
            ous.Write((JceStruct)AdvVideoInfo, 1);
            ous.Write(Turn, 2);
            ous.Write((JceStruct)QrCodeInfo, 3);
            ous.Write((JceStruct)SoundInfo, 4);
            ous.Write(TraceId, 5, true);
            ous.Write(iReqId, 6);
        }
    }
}
