/*
 * Carries a result code and message together with a VideoReqHeader, encoded under Jce tags 0 to 2.
 * WriteTo, ReadFrom and Display each handle the three fields in the same tag order.
 */
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	public sealed class VideoRespHeader : JceStruct
	{
		public VideoReqHeader reqHeader
		{
			get
			{
				return this._reqHeader;
			}
			set
			{
				this._reqHeader = value;
			}
		}

		/// <summary>
		/// Tag 1. Starts at 0 and stays 0 when the tag is missing on read; this class gives its
		/// values no meaning.
		/// </summary>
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

		public string msg
		{
			get
			{
				return this._msg;
			}
			set
			{
				this._msg = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
            _os.Write((JceStruct)this.reqHeader, 0);
            _os.Write(this.code, 1);
            _os.Write(this.msg, 2, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.reqHeader = (VideoReqHeader)_is.Read<VideoReqHeader>(this.reqHeader, 0, false);
			this.code = _is.Read(this.code, 1, false);
			this.msg = _is.Read(this.msg, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<VideoReqHeader>(this.reqHeader, "reqHeader");
			jceDisplayer.Display(this.code, "code");
			jceDisplayer.Display(this.msg, "msg");
		}

		private string _msg = "";

		/// <summary>
		/// No initializer, so the nested request header is null until assigned or read; msg, by
		/// contrast, starts as "".
		/// </summary>
		private VideoReqHeader _reqHeader;

		private int _code;
	}
}
