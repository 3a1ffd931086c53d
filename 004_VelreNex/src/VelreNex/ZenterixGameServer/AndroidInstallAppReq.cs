/*
 * Request carrying a package name on tag 0 and a JSON app-info string on tag 1. ReadFrom marks
 * both tags required, so neither falls back to its default.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidInstallAppReq : JceStruct
	{

		public string PackageName { get; set; } = "";

		public string JsonAppInfo { get; set; } = "{}";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.PackageName, 0, true);
			_os.Write(this.JsonAppInfo, 1, true);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			this.PackageName = _is.Read<string>(this.PackageName, 0, true);
			this.JsonAppInfo = _is.Read<string>(this.JsonAppInfo, 1, true);
		}
	}
}
