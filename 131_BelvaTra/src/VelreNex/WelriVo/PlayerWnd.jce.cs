/*
 * Wraps one long handle in a Jce struct, stored under tag 0.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{	
	public class PlayerWndNotice: JceStruct
	{
		public long hwndPlayer
		{
			get; set;
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Reads the same tag 0 that WriteTo writes.
			hwndPlayer = _is.Read(hwndPlayer, 0, false);
		}
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(hwndPlayer, 0);
		}
	}
}
