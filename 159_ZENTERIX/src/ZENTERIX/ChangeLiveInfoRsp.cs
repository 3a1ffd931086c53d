/*
 * Wraps a single message string under tag 0 as a Jce struct. The message starts empty, is written
 * and read under that one tag, and Display prints it with the label sMessage.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ChangeLiveInfoRsp : JceStruct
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
