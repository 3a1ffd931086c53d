/*
 * Request holding one unsigned channel ID on tag 0. The read is required, and the ID is 0 until
 * set.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidGetEngineUpgradeInfoReq : JceStruct
	{

		public uint ChannelId { get; set; } = 0;

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.ChannelId, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.ChannelId = _is.Read<uint>(this.ChannelId, 0, true);
		}
	}
}
