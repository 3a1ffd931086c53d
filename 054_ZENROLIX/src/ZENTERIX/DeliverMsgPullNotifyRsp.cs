/*
 * Returns one message string under tag 0, and WriteTo, ReadFrom and Display each handle only that
 * field.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class DeliverMsgPullNotifyRsp : JceStruct
	{
		private string _sMessage="";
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

		/// <summary>
		/// An absent tag 0 leaves sMessage at its current value, which is the empty string on a new
		/// object.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sMessage = _is.Read(this.sMessage, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sMessage, "sMessage");
		}
	}
}
