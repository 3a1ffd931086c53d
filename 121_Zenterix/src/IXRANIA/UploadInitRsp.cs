/*
 * Response to an upload init, with fields under tags 0 through 6 in WriteTo, ReadFrom and Display
 * alike. It carries a VideoRespHeader, a code with its message, an error number, a yyuid string,
 * the video id and the file uid.
 */
using Wup.Jce;
using System.Text;

namespace IXRANIA
{
	public sealed class UploadInitRsp : JceStruct
	{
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

		/// <summary>
		/// An auto-property with no backing field below, so it starts at 0 and is written under tag
		/// 3 as an int.
		/// </summary>
		public int error
		{
			get;
			set;
		}

		public string yyuid
		{
			get
			{
				return this._yyuid;
			}
			set
			{
				this._yyuid = value;
			}
		}

		public long vid
		{
			get
			{
				return this._vid;
			}
			set
			{
				this._vid = value;
			}
		}

		public string fuid
		{
			get
			{
				return this._fuid;
			}
			set
			{
				this._fuid = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.respHeader, 0);
			_os.Write(this.code, 1);
			_os.Write(this.msg, 2, true);
			_os.Write(this.error, 3);
			_os.Write(this.yyuid, 4, true);
			_os.Write(this.vid, 5);
			_os.Write(this.fuid, 6, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each read passes the current value as its default, so tags absent from the stream
			// keep those values. For example, on a new instance vid stays 0 and fuid stays empty.
			this.respHeader = _is.Read<VideoRespHeader>(this.respHeader, 0, false);
			this.code = _is.Read(this.code, 1, false);
			this.msg = _is.Read(this.msg, 2, false);
			this.error = _is.Read(this.error, 3, false);
			this.yyuid = _is.Read(this.yyuid, 4, false);
			this.vid = _is.Read(this.vid, 5, false);
			this.fuid = _is.Read(this.fuid, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<VideoRespHeader>(this.respHeader, "respHeader");
			jceDisplayer.Display(this.code, "code");
			jceDisplayer.Display(this.msg, "msg");
			jceDisplayer.Display(this.error, "error");
			jceDisplayer.Display(this.yyuid, "yyuid");
			jceDisplayer.Display(this.vid, "vid");
			jceDisplayer.Display(this.fuid, "fuid");
		}

		private int _code;

		private long _vid;

		private string _msg = "";

		private string _yyuid = "";

		private string _fuid = "";
	}
}
