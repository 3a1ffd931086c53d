/*
 * Response holding one boolean on tag 0. It is read as required and defaults to false before any
 * read.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidSupportLocalAppRsp : JceStruct
	{
		public bool Support { get; set; } = false;

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.Support, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.Support = _is.Read<bool>(this.Support, 0, true);
		}
	}
}
