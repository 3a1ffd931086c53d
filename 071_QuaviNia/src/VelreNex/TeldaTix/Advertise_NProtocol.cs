/*
 * Defines three Jce messages. Two envelopes each carry a single AdvertiseJce at tag 0, and
 * AdvertiseDownloadRes carries four strings at tags 0 to 3: resource id, URL, resource path and
 * file type. The two envelopes share one layout, so bytes written by either one decode into the
 * other.
 */
using System.Text.Json.Serialization;
using Wup.Jce;
namespace VelreNex.TeldaTix
{
    public class AdvertiseBannerMsg : JceStruct
    {
        /// <summary>
        /// Starts null. ReadFrom hands that null to the stream as the template for tag 0, and
        /// WriteTo writes whatever adv holds at that moment.
        /// </summary>
        public AdvertiseJce adv { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            adv = (AdvertiseJce)ins.Read(adv, 0, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(adv, 0);
        }
    }

    public class AdvertisePreRollMsg : JceStruct
    {
        public AdvertiseJce adv { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            adv = (AdvertiseJce)ins.Read(adv, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(adv, 0);
        }
    }

    public class AdvertiseDownloadRes : JceStruct
    {
        /// <summary>
        /// All four strings default to empty, so any tag missing from a read leaves "" in place.
        /// </summary>
        public string sResId { get; set; } = "";
        public string sUrl { get; set; } = "";

        public string sResPath { get; set; } = "";
        public string sFileType { get; set; } = ""; //返回文件类型，视频或者图片



        public override void ReadFrom(JceInputStream ins)
        {
            sResId = ins.Read(sResId, 0, false);
            sUrl = ins.Read(sUrl, 1, false);
            sResPath = ins.Read(sResPath, 2, false);
            sFileType = ins.Read(sFileType, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(sResId, 0, false);
            ous.Write(sUrl, 1, false);
            ous.Write(sResPath, 2, false);
            ous.Write(sFileType, 3, false);
        }
    }
}
