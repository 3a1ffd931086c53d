/*
 * Carries three nested JCE structs on tags 0, 1 and 2. WriteTo encodes them, ReadFrom rebuilds
 * them and Display prints them by name.
 */
using System.Text;
using Wup.Jce;

namespace GameRelease 
{
	public sealed class GameHandleAlertInfo : JceStruct
	{
		public HandleGameInfo handleGameInfo { get; set; }
		public ApkInfo apkInfo { get; set; }
		public HandleAlertInfo handleAlertInfo { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(handleGameInfo, 0);	
			_os.Write(apkInfo, 1);	
			_os.Write(handleAlertInfo, 2);	
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			// All three tags are read as optional (false), in the same ascending order WriteTo
			// writes them, so the two methods must agree on every tag number.
			this.handleGameInfo = (HandleGameInfo) _is.Read(handleGameInfo, 0, false);
			this.apkInfo = (ApkInfo) _is.Read(apkInfo, 1, false);
			this.handleAlertInfo = (HandleAlertInfo) _is.Read(handleAlertInfo, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{ 
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.handleGameInfo, "handleGameInfo");
			_ds.Display(this.apkInfo, "apkInfo");
			_ds.Display(this.handleAlertInfo, "handleAlertInfo");
		}
	}
}
