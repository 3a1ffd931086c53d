/*
 * Carries a play mode integer at tag 0 and a path string at tag 1. The mode starts at 0 and the
 * path starts empty, and each is kept when its tag is missing on read.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class MediaPlayInitialize : JceStruct
    {
        public int iPlayMode { get; set; } = 0;

        public string sFFmpegPath { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            iPlayMode = _is.Read(iPlayMode, 0, false);
            sFFmpegPath = _is.Read(sFFmpegPath, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPlayMode, 0);
            _os.Write(sFFmpegPath, 1, true);
        }
    }
}
