/*
 * Response with no fields; both serializers carry nothing.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class StartInstallAppRsp : JceStruct
	{
		public override void WriteTo(JceOutputStream _os)
		{
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
		}
	}
}
