/*
 * Wraps a single GameCeterResponse at tag 0. WriteTo writes it, ReadFrom reads it back as optional
 * and Display prints it by name.
 */
using System.Text;
using Wup.Jce;

namespace GameRelease 
{
	public sealed class GameMonitorReportRsp : JceStruct
	{
		public GameCeterResponse response { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(response, 0);	
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			this.response = (GameCeterResponse) _is.Read(response, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{ 
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.response, "response");
		}
	}
}
