/*
 * Response with a single JSON string on tag 0. The read is optional, so an absent tag leaves the
 * "{}" default unchanged.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class GetAppUninstallEventRsp : JceStruct
	{
		public string AppUninstallJsonData { get; set; } = "{}";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.AppUninstallJsonData, 0, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.AppUninstallJsonData = _is.Read<string>(this.AppUninstallJsonData, 0, false);
		}
	}
}
