/*
 * Describes a QR code shown with an ad as a JCE struct under tags 0 to 2: its URL, its tip text
 * and a MediaAdvLocalType mode.
 */
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseQrCodeInfo : JceStruct
    {
        public string QrCodeUrl { get; set; } = "";
        public string QrCodeTips { get; set; } = "";
        public MediaAdvLocalType QrCodeMode { get; set; } = MediaAdvLocalType.Normal;
        public override void ReadFrom(JceInputStream ins)
        {
            QrCodeUrl = ins.Read(QrCodeUrl, 0, false);
            QrCodeTips = ins.Read(QrCodeTips, 1, false);
            // The mode goes over the wire as an int and is cast back to the enum. Normal is the
            // fallback when tag 2 is absent.
            QrCodeMode = (MediaAdvLocalType) ins.Read((int) QrCodeMode, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(QrCodeUrl, 0);
            ous.Write(QrCodeTips, 1);
            ous.Write((int)QrCodeMode, 2);
        }
    }
}
