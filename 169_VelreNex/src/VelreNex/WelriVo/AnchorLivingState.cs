/*
 * Pairs a live-state flag at tag 0 with an integer start mode at tag 1. Both reads are optional,
 * so a message that holds only bLiving leaves iStartModel at 0.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class AnchorLivingState : JceStruct
    {
        /// <summary>
        /// 是否处于直播状态
        /// </summary>
        public bool bLiving { get; set; }

        public int iStartModel { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bLiving = _is.Read(bLiving, 0, false);
            iStartModel = _is.Read(iStartModel, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bLiving, 0);
            _os.Write(iStartModel, 1);
        }
    }
}
