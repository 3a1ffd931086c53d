/*
 * Carries one visibility flag as JCE tag 0, read as optional, so a missing tag keeps the current
 * value, which is false on a new instance.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class NoticeReplayBarVisible : JceStruct
    {
        public bool bShowReplayBar { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bShowReplayBar = _is.Read(bShowReplayBar, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShowReplayBar, 0);
        }
    }
}
