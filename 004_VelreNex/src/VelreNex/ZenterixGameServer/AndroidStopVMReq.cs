/*
 * Request with no fields, so both serializers move no data.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidStopVMReq : JceStruct
	{
		
		public override void WriteTo(JceOutputStream _os)
		{
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
		}
	}
}
