/*
 * Bundles an AdVideoInfo, an AdAwardInfo and a VideoPosition as nested Jce structs on tags 0 to 2,
 * so reading or writing this struct reads or writes each nested struct in turn.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class TreasureBoxAdvMsg:JceStruct
    {
        public AdVideoInfo VideoInfo { get; set; }
        public AdAwardInfo AwardInfo { get; set; }
        public VideoPosition videoPosition { get; set; } = new VideoPosition();
        public override void ReadFrom(JceInputStream _is)
        {
            VideoInfo = (AdVideoInfo)_is.Read(VideoInfo, 0, false);
            AwardInfo = (AdAwardInfo)_is.Read(AwardInfo, 1, false);
            videoPosition = (VideoPosition)_is.Read(videoPosition, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(VideoInfo, 0);
            _os.Write(AwardInfo, 1);
            _os.Write(videoPosition, 2);
        }
    }
}
