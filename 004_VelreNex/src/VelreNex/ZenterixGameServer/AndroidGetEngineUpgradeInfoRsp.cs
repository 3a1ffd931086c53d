/*
 * Response with a required HResult on tag 0 and an optional JSON string on tag 1. JsonData stays
 * "{}" when tag 1 is never read.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidGetEngineUpgradeInfoRsp : JceStruct
	{
		public int HResult { get; set; } = 0;

		public string JsonData { get; set; } = "{}";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.HResult, 0);
			_os.Write(this.JsonData, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.HResult = _is.Read<int>(this.HResult, 0, true);
			this.JsonData = _is.Read<string>(this.JsonData, 1, false);
		}
	}
}
