/*
 * Wraps a single message string as a JCE struct. The string is written to tag 0 and read back from
 * tag 0, and it stays an empty string until it is set or read.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class MeetingActionRsp : JceStruct
	{
		public string sMessage
		{
			get
			{
				return this._sMessage;
			}
			set
			{
				this._sMessage = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sMessage, 0, false);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.sMessage = _is.Read(this.sMessage, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sMessage, "sMessage");
		}
		private string _sMessage = "";
	}
}
