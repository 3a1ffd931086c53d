/*
 * Request carrying a package name on tag 0 and a JSON install-info string on tag 1. ReadFrom
 * requires both tags, so neither keeps its default after a read.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class StartInstallAppReq : JceStruct
	{
		public string PackageName { get; set; } = "";

		public string InstallJsonInfo { get; set; } = "{}";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.PackageName, 0, true);
			_os.Write(this.InstallJsonInfo, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.PackageName = _is.Read<string>(this.PackageName, 0, true);
			this.InstallJsonInfo = _is.Read<string>(this.InstallJsonInfo, 1, true);
		}
	}
}
