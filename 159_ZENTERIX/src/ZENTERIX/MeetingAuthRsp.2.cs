/*
 * Holds the outcome of a meeting authentication: an integer result code, a message and a password
 * string, written and read under JCE tags 0 to 2. All three default to zero or empty. Each read is
 * optional, so ReadFrom keeps those defaults for any tag missing from the input.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class MeetingAuthRsp : JceStruct
	{
		public int iResult
		{
			get
			{
				return this._iResult;
			}
			set
			{
				this._iResult = value;
			}
		}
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
		public string sPassword
		{
			get
			{
				return this._sPassword;
			}
			set
			{
				this._sPassword = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			// These tag numbers form the wire layout. Changing one means data written under the
			// old number is no longer read into this field.
			_os.Write(this.iResult, 0);
			_os.Write(this.sMessage, 1, false);
			_os.Write(this.sPassword, 2, false);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iResult = _is.Read(this.iResult, 0, false);
			this.sMessage = _is.Read(this.sMessage, 1, false);
			this.sPassword = _is.Read(this.sPassword, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iResult, "iResult");
			jceDisplayer.Display(this.sMessage, "sMessage");
			jceDisplayer.Display(this.sPassword, "sPassword");
		}
		private int _iResult = 0;
		private string _sMessage = "";
		private string _sPassword = "";
	}
}
