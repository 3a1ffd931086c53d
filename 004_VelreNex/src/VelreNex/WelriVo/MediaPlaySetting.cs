/*
 * Carries only a play mode integer as JCE tag 0, the same tag that MediaPlayInitialize uses for
 * its mode.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class MediaPlaySetting : JceStruct
    {
        public int iPlayMode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iPlayMode = _is.Read(iPlayMode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPlayMode, 0);
        }
    }
}
