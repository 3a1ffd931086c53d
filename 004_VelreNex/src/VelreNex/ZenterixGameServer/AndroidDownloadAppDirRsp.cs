/*
 * Response pairing a required HResult on tag 0 with an optional directory string on tag 1. If tag
 * 1 is absent, AppDir keeps its current value.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidDownloadAppDirRsp : JceStruct
	{
		public int HResult { get; set; } = 0;

		public string AppDir { get; set; } = "";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.HResult, 0);
			_os.Write(this.AppDir, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.HResult = _is.Read<int>(this.HResult, 0, true);
			this.AppDir = _is.Read<string>(this.AppDir, 1, false);
		}
	}
}
