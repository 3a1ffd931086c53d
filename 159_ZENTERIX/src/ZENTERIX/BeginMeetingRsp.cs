/*
 * Carries the reply to a meeting-start request: a message string on tag 0 and a long session id on
 * tag 1, written, read and displayed in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class BeginMeetingRsp : JceStruct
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
		public long lSessionId
		{
			get
			{
				return this._lSessionId;
			}
			set
			{
				this._lSessionId = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sMessage, 0, false);
			_os.Write(this.lSessionId, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.sMessage = _is.Read(this.sMessage, 0, false);
			this.lSessionId = _is.Read(this.lSessionId, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sMessage, "sMessage");
			jceDisplayer.Display(this.lSessionId, "lSessionId");
		}
		/// <summary>
		/// The defaults are an empty message and a session id of 0. On a new object, ReadFrom
		/// leaves these values in place when the reply omits either tag.
		/// </summary>
		private string _sMessage = "";
		private long _lSessionId = (long)0;
	}
}
