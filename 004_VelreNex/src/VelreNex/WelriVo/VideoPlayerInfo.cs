/*
 * Carries a player index integer at tag 0 and a version string at tag 1. Both are optional on
 * read, so a new instance missing them yields index 0 and version "".
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    //视频播放器信息
    public class VideoPlayerInfo : JceStruct
    {
        //播放器编号  1pcdn 2自研 <see cref="PlayerIndex"/>

        public int iPlayerIndex { get; set; }

        //播放器版本
        public string sPlayerVersion { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            iPlayerIndex = _is.Read(iPlayerIndex, 0, false);
            sPlayerVersion = _is.Read(sPlayerVersion, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPlayerIndex, 0);
            _os.Write(sPlayerVersion, 1, true);
        }
    }
}
