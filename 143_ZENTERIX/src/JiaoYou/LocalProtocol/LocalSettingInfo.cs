/*
 * Holds the local app settings as a JCE struct with tags 0 to 6. The start-up video and
 * order-window flags travel as integers on the wire, while the other fields keep their own types.
 */
using Wup.Jce;

namespace Zenterix.JiaoYou.LocalProtocol
{
	#region LocalSettingInfo
	internal class LocalSettingInfo : JceStruct
	{
		public int MinShowMode { get; set; }
		public int CloseShowMode { get; set; }
		public int DecoderType { get; set; } = 1;
		public bool bClickedRedPoint { get; set; }
		public bool bHomePagePlayVideoOnStartUp { get; set; } = true;
		public string sNextUpdateVersion { get; set; } = "";
		public bool bAcceptAccOrderWindow { get; set; } = true;
		public override void ReadFrom(JceInputStream _is)
		{
			// Both temporaries start at 1, so a stream lacking tag 3 or 6 leaves the matching flag
			// true.
			int tmpHomePagePlayVideoOnStartUp = 1;
			int tmpAcceptAccOrderWindow = 1;
			MinShowMode = _is.Read(MinShowMode, 0, false);
			CloseShowMode = _is.Read(CloseShowMode, 1, false);
			DecoderType = _is.Read(DecoderType, 2, false);
			tmpHomePagePlayVideoOnStartUp = _is.Read(tmpHomePagePlayVideoOnStartUp, 3, false);
			bClickedRedPoint = _is.Read(bClickedRedPoint, 4, false);
			sNextUpdateVersion = _is.Read(sNextUpdateVersion, 5, false);
			tmpAcceptAccOrderWindow = _is.Read(tmpAcceptAccOrderWindow, 6, false);
			// Only exactly 1 becomes true; a stored 0 or any other number, such as 2, becomes
			// false.
			bHomePagePlayVideoOnStartUp = tmpHomePagePlayVideoOnStartUp == 1 ? true : false;
			bAcceptAccOrderWindow = tmpAcceptAccOrderWindow == 1 ? true : false;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Writes these flags as 1 or 0 so ReadFrom, which reads tags 3 and 6 into ints, can
			// decode them.
			int tmpHomePagePlayVideoOnStartUp = bHomePagePlayVideoOnStartUp ? 1 : 0;
			int tmpAcceptAccOrderWindow = bAcceptAccOrderWindow ? 1 : 0;
			_os.Write(this.MinShowMode, 0);
			_os.Write(this.CloseShowMode, 1);
			_os.Write(this.DecoderType, 2);
			_os.Write(tmpHomePagePlayVideoOnStartUp, 3);
			_os.Write(this.bClickedRedPoint, 4);
			_os.Write(this.sNextUpdateVersion, 5, false);
			_os.Write(tmpAcceptAccOrderWindow, 6);
		}
	}
}
#endregion
