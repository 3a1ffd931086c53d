/*
 * Response holding a single integer HResult on tag 0. ReadFrom requires the tag, and the value
 * starts at 0.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidUninstallEngineRsp : JceStruct
	{
		public int HResult { get; set; } = 0;

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.HResult, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			this.HResult = _is.Read<int>(this.HResult, 0, true);
		}
	}
}
