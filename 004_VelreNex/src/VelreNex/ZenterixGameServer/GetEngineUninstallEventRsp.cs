/*
 * Response with a single JSON string on tag 0. The read is optional, so a stream without that tag
 * leaves the "{}" default unchanged.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class GetEngineUninstallEventRsp : JceStruct
	{
		public string EngineUninstallJsonData { get; set; } = "{}";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.EngineUninstallJsonData, 0, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.EngineUninstallJsonData = _is.Read<string>(this.EngineUninstallJsonData, 0, false);
		}
	}
}
