/*
 * Carries a single flag, bMouseOnBar, as JCE tag 0. When the tag is missing on read, the flag
 * keeps its value, which is false on a new instance.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class NoticeMouseOnReplayBar : JceStruct
    {
        public bool bMouseOnBar { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bMouseOnBar = _is.Read(bMouseOnBar, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bMouseOnBar, 0);
        }
    }
}
