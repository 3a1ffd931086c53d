/*
 * Request carrying a package name on tag 0 and an extra JSON string on tag 1. ReadFrom requires
 * both tags, so the "{}" default is replaced on read.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidLaunchAppReq : JceStruct
	{
		public string PackageName { get; set; } = "";

		public string ExtraJsonInfo { get; set; } = "{}";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.PackageName, 0, true);
			_os.Write(this.ExtraJsonInfo, 1, true);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			this.PackageName = _is.Read<string>(this.PackageName, 0, true);
			this.ExtraJsonInfo = _is.Read<string>(this.ExtraJsonInfo, 1, true);
		}
	}
}
