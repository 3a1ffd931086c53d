/*
 * Defines two notices, each a JceStruct that reads and writes its properties by fixed tags,
 * reading in the same tag order it writes. Neither overrides Display.
 */
namespace VelreNex.Anchor{
	public class StartAnchorLauncherNotice : Wup.Jce.JceStruct
	{
		#region ajce-gen
		/// <summary>
		/// The strings default to "", so a decode that lacks their tags leaves them empty rather
		/// than null.
		/// </summary>
		public string sLogDir {get;set;} = "";
		public string sPresentNick {get;set;} = "";
		public long lPid {get;set;}
		public string sVersion {get;set;} = "";
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sLogDir = _is.Read(sLogDir, 0, false);
			this.sPresentNick = _is.Read(sPresentNick, 1, false);
			this.lPid = _is.Read(lPid, 2, false);
			this.sVersion = _is.Read(sVersion, 3, false);
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.sLogDir, 0, true);
			_os.Write(this.sPresentNick, 1, true);
			_os.Write(this.lPid, 2);
			_os.Write(this.sVersion, 3, true);
		}
		#endregion
	}
	public class AnchorLogUploadStartCheckNotice : Wup.Jce.JceStruct
	{
		#region ajce-gen
		/// <summary>
		/// The whole payload is this one long at tag 0.
		/// </summary>
		public long lUid {get;set;}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.lUid = _is.Read(lUid, 0, false);
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
		}
		#endregion
	}
}
