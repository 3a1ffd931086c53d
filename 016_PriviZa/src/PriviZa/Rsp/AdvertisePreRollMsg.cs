/*
 * Pre-roll ad message laid out like AdvertiseOfflineMsg for tags 0 to 4, then two test type
 * integers at tags 5 and 6, with the request id moved to tag 7.
 */
using PriviZa.Config;
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertisePreRollMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }

        public AdvertiseVideoInfo AdvVideoInfo { get; set; }

        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }

        public string TraceId { get; set; } = "";

        public AdvertiseSoundInfo SoundInfo { get; set; }

        /// <summary>
        /// iTestType and iTestTimeType default to 0 and pass through ReadFrom and WriteTo
        /// unchanged; nothing in this class interprets them.
        /// </summary>
        public int iTestType { get; set; }

        public int iTestTimeType { get; set; }

        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(AdvVideoInfo, 1, false);
            QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(QrCodeInfo, 2, false);
            TraceId = ins.Read(TraceId, 3, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 4, false);
            iTestType = ins.Read(iTestType, 5, false);
            iTestTimeType = ins.Read(iTestTimeType, 6, false);
            // Tag numbers must match the peer's layout: a reader that expects iReqId at tag 5, as
            // AdvertiseOfflineMsg does, would get iTestType instead.
            iReqId = ins.Read(iReqId, 7, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AdvInfo, 0);
            ous.Write((JceStruct)AdvVideoInfo, 1);
            ous.Write((JceStruct)QrCodeInfo, 2);
            ous.Write(TraceId, 3, true);
            ous.Write((JceStruct)SoundInfo, 4);
            ous.Write(iTestType, 5);
            ous.Write(iTestTimeType, 6);
            ous.Write(iReqId, 7);
        }
    }
}
