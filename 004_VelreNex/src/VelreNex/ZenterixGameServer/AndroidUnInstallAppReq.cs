/*
 * Request holding one package name on tag 0. ReadFrom treats the tag as required instead of
 * keeping the empty default.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidUnInstallAppReq : JceStruct
	{
		public string PackageName { get; set; } = "";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.PackageName, 0, true);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			this.PackageName = _is.Read<string>(this.PackageName, 0, true);
		}
	}
}
