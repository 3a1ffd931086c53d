/*
 * Extends the package-name and JSON-info request with three more strings on tags 2 to 4: a
 * download path, an install path and an MD5 value. WriteTo emits all five in tag order.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class StartInstallAppReqV2 : JceStruct
	{
		public string PackageName { get; set; } = "";

		public string InstallJsonInfo { get; set; } = "{}";

		public string sApkDonwloadPath { get; set; } = "";

		public string sApkInstallPath { get; set; } = "";

		public string sApkMd5 { get; set; } = "";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.PackageName, 0, true);
			_os.Write(this.InstallJsonInfo, 1, true);
			_os.Write(this.sApkDonwloadPath, 2, true);
			_os.Write(this.sApkInstallPath, 3, true);
			_os.Write(this.sApkMd5, 4, true);
		}

		/// <summary>
		/// Every read passes true, so each of the five tags is required and none falls back to its
		/// default value.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.PackageName = _is.Read<string>(this.PackageName, 0, true);
			this.InstallJsonInfo = _is.Read<string>(this.InstallJsonInfo, 1, true);
			this.sApkDonwloadPath = _is.Read<string>(this.sApkDonwloadPath, 2, true);
			this.sApkInstallPath = _is.Read<string>(this.sApkInstallPath, 3, true);
			this.sApkMd5 = _is.Read<string>(this.sApkMd5, 4, true);
		}
	}
}
