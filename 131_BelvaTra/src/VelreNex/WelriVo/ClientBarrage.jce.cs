/*
 * Wraps one long handle in a Jce struct, stored under tag 0.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{	
	public class ClientBarrageWndNotice: JceStruct
	{
		public long hwndBarrage
		{
			get; set;
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The false argument marks tag 0 as not required when reading.
			hwndBarrage = _is.Read(hwndBarrage, 0, false);
		}
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(hwndBarrage, 0);
		}
	}
}
