/*
 * Video part of an ad message: a video URL, a duration, a second transfer URL, a first-frame image
 * URL and a show ratio under tags 0 to 4.
 */
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseVideoInfo : JceStruct
    {
        public string VideoUrl { get; set; } = "";

        /// <summary>
        /// VideoDuration and VideoMaterialShowRatio are ints that default to 0; this class only
        /// copies them and sets no units, and AdvertiseInfo holds a matching
        /// ImageMaterialShowRatio.
        /// </summary>
        public int VideoDuration { get; set; }

        public string TransferVideoUrl { get; set; } = "";

        public string FirstFrameUrl { get; set; } = "";

        public int VideoMaterialShowRatio { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            VideoUrl = ins.Read(VideoUrl, 0, false);
            VideoDuration = ins.Read(VideoDuration, 1, false);
            TransferVideoUrl = ins.Read(TransferVideoUrl, 2, false);
            FirstFrameUrl = ins.Read(FirstFrameUrl, 3, false);
            VideoMaterialShowRatio = ins.Read(VideoMaterialShowRatio, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(VideoUrl, 0, true);
            ous.Write(VideoDuration, 1);
            ous.Write(TransferVideoUrl, 2, true);
            ous.Write(FirstFrameUrl, 3, true);
            ous.Write(VideoMaterialShowRatio, 4);
        }
    }
}
