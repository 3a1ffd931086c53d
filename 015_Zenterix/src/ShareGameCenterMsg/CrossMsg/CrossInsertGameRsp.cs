/*
 * Returns one CrossGameStateInfo nested at tag 0, giving the package name, state and download
 * progress in that type's layout.
 */
using Wup.Jce;

namespace ShareGameCenterMsg.CrossMsg
{ 
	public class CrossInsertGameRsp : JceStruct
    {
        public CrossGameStateInfo tGameState { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            tGameState = (CrossGameStateInfo)_is.Read<CrossGameStateInfo>(tGameState, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tGameState, 0);
        }
    }
}
