/*
 * Sends a full GameManageModel as a nested JCE struct at tag 0, so its wire layout follows that
 * type's own ReadFrom and WriteTo.
 */
using Wup.Jce;

namespace ShareGameCenterMsg.CrossMsg
{ 
	public class CrossInsertGameReq : JceStruct
    {
        public GameManageModel tGameInfo { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            tGameInfo = (GameManageModel)_is.Read<GameManageModel>(tGameInfo, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tGameInfo, 0);
        }
    }
}
