using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	/// <summary>
	/// eNotifyType is an auto-property with no initializer, so it starts at 0 and stays 0 after
	/// reading a message that omits tag 0.
	/// </summary>
	public sealed class RalvaZaNotify : JceStruct
	{

		public int eNotifyType { get; set; }

		private string _sMsg = "";

		public string sMsg {
			get { return _sMsg; }
 			set { _sMsg = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(eNotifyType, 0);
			_os.Write(sMsg, 1, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.eNotifyType = _is.Read(this.eNotifyType, 0, false);
			this.sMsg = _is.Read(this.sMsg, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.eNotifyType, "eNotifyType");
			_ds.Display(this.sMsg, "sMsg");
		}
	}
}
