/*
 * Response holding one boolean on tag 0. It is read as required and stays false until set or read.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidIsEngineAvailableForSDKRsp : JceStruct
	{
		public bool Available { get; set; } = false;

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.Available, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.Available = _is.Read<bool>(this.Available, 0, true);
		}
	}
}
