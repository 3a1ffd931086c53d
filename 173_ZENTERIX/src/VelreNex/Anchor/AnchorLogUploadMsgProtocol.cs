/*
 * Defines two tagged Jce structs. StartAnchorLauncherNotice carries a log directory, a nick, a
 * long lPid and a version string at tags 0 to 3. AnchorLogUploadStartCheckNotice carries one long
 * lUid at tag 0. Each pairs ReadFrom and WriteTo over identical tags, and every read is optional,
 * falling back to the current value.
 */
using Wup.Jce;
namespace VelreNex.Anchor { 
	public class StartAnchorLauncherNotice : Wup.Jce.JceStruct { 
		public string sLogDir {
			get;
			set;
		} = "";
		public string sPresentNick {
			get;
			set;
		} = "";
		public long lPid {
			get;
			set;
		}
		public string sVersion {
			get;
			set;
		} = "";
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			sLogDir = _is.Read(sLogDir, 0, false);
			sPresentNick = _is.Read(sPresentNick, 1, false);
			lPid = _is.Read(lPid, 2, false);
			sVersion = _is.Read(sVersion, 3, false);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){ 
			_os.Write(sLogDir, 0); 
			_os.Write(sPresentNick, 1); 
			_os.Write(lPid, 2); 
			_os.Write(sVersion, 3); 
			
		}
 



	}

	
	public class AnchorLogUploadStartCheckNotice : Wup.Jce.JceStruct { 
		public long lUid {
			get;
			set;
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is){ 
			lUid = _is.Read(lUid, 0, false);
		}	
		public override void WriteTo(Wup.Jce.JceOutputStream _os){
			_os.Write(lUid, 0);
		}
	}
}
