/*
 * Returns a check result as an int code on tag 0 and an error text on tag 1. They default to 0 and
 * an empty string.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class CheckNameValidRsp : JceStruct
	{
		public int iCode
		{
			get
			{
				return this._iCode;
			}
			set
			{
				this._iCode = value;
			}
		}
		public string sErrMsg
		{
			get
			{
				return this._sErrMsg;
			}
			set
			{
				this._sErrMsg = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCode, 0);
			_os.Write(this.sErrMsg, 1, false);
		}
		/// <summary>
		/// Reads the two tags in the order WriteTo wrote them. The current values are passed as
		/// fallbacks, with the required flag off.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iCode = _is.Read(this.iCode, 0, false);
			this.sErrMsg = _is.Read(this.sErrMsg, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iCode, "iCode");
			jceDisplayer.Display(this.sErrMsg, "sErrMsg");
		}
		private int _iCode = 0;
		private string _sErrMsg = "";
	}
}
