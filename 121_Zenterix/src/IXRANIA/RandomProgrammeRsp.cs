/*
 * Response struct holding a result code at tag 0 and an error message at tag 1, which are written,
 * read and displayed in that order.
 */
using Wup.Jce;
using System.Text;

namespace IXRANIA
{
	public sealed class RandomProgrammeRsp : JceStruct
	{
		public int code
		{
			get
			{
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}

		public string errMsg
		{
			get
			{
				return this._errMsg;
			}
			set
			{
				this._errMsg = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.code, 0);
			_os.Write(this.errMsg, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Both reads fall back to the current values, so an empty stream leaves code at 0 and
			// errMsg as an empty string on a fresh instance.
			this.code = _is.Read(this.code, 0, false);
			this.errMsg = _is.Read(this.errMsg, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.code, "code");
			jceDisplayer.Display(this.errMsg, "errMsg");
		}

		private int _code;

		private string _errMsg = "";
	}
}
