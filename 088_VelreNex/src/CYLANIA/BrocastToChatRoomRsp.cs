/*
 * Holds the reply to a room broadcast: a single sMessage string under tag 0, which defaults to ""
 * so a fresh instance carries an empty string rather than null.
 */
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
	public sealed class BrocastToChatRoomRsp : JceStruct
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
			new JceDisplayer(_os, _level).Display(this.sMessage, "sMessage");
		}

		private string _sMessage = "";
	}
}
