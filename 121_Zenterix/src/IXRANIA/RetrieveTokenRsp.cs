/*
 * Response struct returning a VideoRespHeader at tag 0, a result code at tag 1, an error message
 * at tag 2 and a token string at tag 3. WriteTo, ReadFrom and Display walk these fields in the
 * same tag order.
 */
using Wup.Jce;
using System.Text;

namespace IXRANIA
{
	public sealed class RetrieveTokenRsp : JceStruct
	{
		/// <summary>
		/// Unlike the string fields, the header has no initializer and is null until assigned or
		/// read.
		/// </summary>
		public VideoRespHeader respHeader
		{
			get;
			set;
		}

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

		public string token
		{
			get
			{
				return this._token;
			}
			set
			{
				this._token = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.respHeader, 0);
			_os.Write(this.code, 1);
			_os.Write(this.errMsg, 2, true);
			_os.Write(this.token, 3, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.respHeader = _is.Read<VideoRespHeader>(this.respHeader, 0, false);
			this.code = _is.Read(this.code, 1, false);
			this.errMsg = _is.Read(this.errMsg, 2, false);
			// When tag 3 is missing, the token stays at its current value, which is an empty
			// string on a fresh instance.
			this.token = _is.Read(this.token, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<VideoRespHeader>(this.respHeader, "respHeader");
			jceDisplayer.Display(this.code, "code");
			jceDisplayer.Display(this.errMsg, "errMsg");
			jceDisplayer.Display(this.token, "token");
		}

		private int _code;

		private string _errMsg = "";

		private string _token = "";
	}
}
