/*
 * Response carrying a JSON string on tag 0 and a 64-bit timestamp on tag 1. Both reads are
 * optional, so absent tags keep "{}" and -1 respectively.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class GetAppLifecycleEventRsp : JceStruct
	{

		public string AppLifecycleJsonData { get; set; } = "{}";

		public long TimeStamp { get; set; } = -1;

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.AppLifecycleJsonData, 0, true);
			_os.Write(this.TimeStamp, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.AppLifecycleJsonData = _is.Read<string>(this.AppLifecycleJsonData, 0, false);
			this.TimeStamp = _is.Read<long>(this.TimeStamp, 1, false);
		}
	}
}
