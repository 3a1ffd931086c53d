/*
 * Defines a tagged Jce request that carries a user id, a mode, a task id, two round counters,
 * sADuuid and sReqType at tags 0 to 6. WriteTo and ReadFrom walk the same tags in the same order.
 */
using Wup.Jce;
namespace VelreNex.Applet { 
	public class GetNextVedioReq : Wup.Jce.JceStruct { 
		public long lUId {
			get;
			set;
		}
		public int iMode {
			get;
			set;
		}
		public string sTaskId {
			get;
			set;
		} = "";
		public int iRound {
			get;
			set;
		}
		public int iRoundMax {
			get;
			set;
		}
		public string sADuuid {
			get;
			set;
		} = "";
		public string sReqType {
			get;
			set;
		} = "";

		/// <summary>
		/// The string properties default to empty, so an unset sTaskId, sADuuid or sReqType is
		/// passed to Write as an empty string.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os){ 
			_os.Write(lUId, 0); 
			_os.Write(iMode, 1); 
			_os.Write(sTaskId, 2); 
			_os.Write(iRound, 3); 
			_os.Write(iRoundMax, 4); 
			_os.Write(sADuuid, 5); 
			_os.Write(sReqType, 6); 
			
		}	
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			lUId = _is.Read(lUId, 0, false);
			iMode = _is.Read(iMode, 1, false);
			sTaskId = _is.Read(sTaskId, 2, false);
			iRound = _is.Read(iRound, 3, false);
			iRoundMax = _is.Read(iRoundMax, 4, false);
			sADuuid = _is.Read(sADuuid, 5, false);
			sReqType = _is.Read(sReqType, 6, false);
		}
	}
}
