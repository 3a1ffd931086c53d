/*
 * Describes one game's state by package name, with a float download progress and the GameState
 * enum sent as its int value. ReadFrom reverses WriteTo tag for tag and casts the int back to
 * GameState.
 */
using Wup.Jce;
using System;

namespace ShareGameCenterMsg.CrossMsg
{ 
	public class CrossGameStateInfo : JceStruct
    {
		public String sPackageName { get; set; }
		public GameState eGameState { get; set; }
		public float fDownloadProgress { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sPackageName = _is.Read(sPackageName, 0, false);	
            eGameState = (GameState)_is.Read((int)eGameState, 1, false);		
            fDownloadProgress = _is.Read(fDownloadProgress, 2, false);			
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPackageName, 0, true);
            _os.Write((int)eGameState, 1);
            _os.Write(fDownloadProgress, 2);
        }
	}
}
