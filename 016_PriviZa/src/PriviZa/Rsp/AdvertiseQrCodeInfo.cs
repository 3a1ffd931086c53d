/*
 * QR code part of an ad message: a URL, tip text and a display mode under tags 0 to 2.
 */
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseQrCodeInfo : JceStruct
    {
        public string QrCodeUrl { get; set; } = "";

        public string QrCodeTips { get; set; } = "";

        /// <summary>
        /// QrCodeMode defaults to MediaAdvLocalType.Normal and is serialized as its int value, so
        /// any int read back becomes an enum value even if the enum does not name it.
        /// </summary>
        public MediaAdvLocalType QrCodeMode { get; set; } = MediaAdvLocalType.Normal;

        public override void ReadFrom(JceInputStream ins)
        {
            QrCodeUrl = ins.Read(QrCodeUrl, 0, false);
            QrCodeTips = ins.Read(QrCodeTips, 1, false);
            QrCodeMode = (MediaAdvLocalType)ins.Read((int)QrCodeMode, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(QrCodeUrl, 0, true);
            ous.Write(QrCodeTips, 1, true);
            ous.Write((int)QrCodeMode, 2);
        }
    }
}
