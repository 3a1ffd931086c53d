/*
 * Holds a response header that echoes a VideoReqHeader and adds a numeric code and a message.
 * These are written as Jce fields under tags 0, 1 and 2, in that order.
 */
#define TRACE
using System.Text;
using Wup.Jce;

namespace IXRANIA;

public sealed class VideoRespHeader : JceStruct
{
	private string _msg = "";

	public VideoReqHeader reqHeader { get; set; }

	public int code { get; set; }

	public string msg
	{
		get
		{
			return _msg;
		}
		set
		{
			_msg = value;
		}
	}

	public VideoRespHeader()
	{
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(reqHeader, 0);
		_os.Write(code, 1);
		_os.Write(msg, 2, true);
	}

	/// <summary>
	/// Every field is read as optional, so a field whose tag is absent keeps the value passed in as
	/// its fallback, such as the empty-string message.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		reqHeader = _is.Read(reqHeader, 0, isRequire: false);
		code = _is.Read(code, 1, isRequire: false);
		msg = _is.Read(msg, 2, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(reqHeader, "reqHeader");
		jceDisplayer.Display(code, "code");
		jceDisplayer.Display(msg, "msg");
	}
}
