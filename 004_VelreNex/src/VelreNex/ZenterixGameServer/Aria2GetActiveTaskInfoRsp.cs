/*
 * Response with a required HResult on tag 0 and an optional JSON string on tag 1. If tag 1 is
 * absent, JsonInfo keeps "{}" or its prior value.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class Aria2GetActiveTaskInfoRsp : JceStruct
	{
		public int HResult { get; set; } = 0;

		public string JsonInfo { get; set; } = "{}";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.HResult, 0);
			_os.Write(this.JsonInfo, 1, true);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			this.HResult = _is.Read<int>(this.HResult, 0, true);
			this.JsonInfo = _is.Read<string>(this.JsonInfo, 1, false);
		}
	}
}
