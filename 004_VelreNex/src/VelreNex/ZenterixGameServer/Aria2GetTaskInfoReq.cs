/*
 * Request holding one string identifier, Gid, on tag 0, which is required when read.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class Aria2GetTaskInfoReq : JceStruct
	{
		public string Gid { get; set; } = "";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.Gid, 0, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.Gid = _is.Read<string>(this.Gid, 0, true);
		}
	}
}
