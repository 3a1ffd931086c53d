/*
 * Answers a state request with a list of CrossGameStateInfo entries under tag 0. Each entry is
 * encoded and decoded through that type's own WriteTo and ReadFrom.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace ShareGameCenterMsg.CrossMsg
{ 
	public class CrossGamesStateRsp : JceStruct
    {
		public List<CrossGameStateInfo> vGamesState { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            vGamesState = (List<CrossGameStateInfo>)_is.Read<List<CrossGameStateInfo>>(vGamesState, 0, false);	
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vGamesState, 0);
        }
	}
}
