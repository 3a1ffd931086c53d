/*
 * Response with a single JSON string on tag 0. The read is optional, so an absent tag leaves the
 * "{}" default in place.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class GetAppInstallEventRsp : JceStruct
	{
		public string AppInstallJsonData { get; set; } = "{}";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.AppInstallJsonData, 0, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.AppInstallJsonData = _is.Read<string>(this.AppInstallJsonData, 0, false);
		}
	}
}
