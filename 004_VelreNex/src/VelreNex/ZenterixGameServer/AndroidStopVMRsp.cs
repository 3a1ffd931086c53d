/*
 * Response holding one boolean on tag 0, which is read as required and starts false.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidStopVMRsp : JceStruct
	{
		public bool Success { get; set; } = false;

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.Success, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.Success = _is.Read<bool>(this.Success, 0, true);
		}
	}
}
