/*
 * Asks for a game by package name with a GetGameCommand sent as an int. An optional mini-game ad
 * record is nested as a JCE struct at tag 2, and the three tags are read in the order they are
 * written.
 */
using Wup.Jce;
using System;

namespace ShareGameCenterMsg.CrossMsg
{ 
	public class CrossGetGameReq : JceStruct
    {
		public String sPackageName { get; set; }
		public GetGameCommand eCommand { get; set; }
		public MiniGameInfo MiniGameAdInfo { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            sPackageName = _is.Read(sPackageName, 0, false);	
            eCommand = (GetGameCommand)_is.Read((int)eCommand, 1, false);
			this.MiniGameAdInfo = ((MiniGameInfo)_is.Read<MiniGameInfo>(this.MiniGameAdInfo, 2, false));
		}
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPackageName, 0, true);
            _os.Write((int)eCommand, 1);
            _os.Write((JceStruct)this.MiniGameAdInfo, 2);
		}
	}
}
