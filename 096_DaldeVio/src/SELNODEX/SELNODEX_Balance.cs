/*
 * Provides a common request and response envelope, plus a balance request that combines the common
 * request with its request data. CommonRequest and CommonResponse mark their leading string fields
 * as required on read, while GetBalanceReq treats both nested parts as optional. Each class writes
 * its fields under ascending Jce tags that its ReadFrom reads back.
 */
#define TRACE
using System.Text;
using Wup.Jce;

namespace SELNODEX;

public sealed class CommonRequest : JceStruct
{
	private string _uid = "";

	private string _token = "";

	private string _tokenType = "";

	private string _context = "";

	public string uid
	{
		get
		{
			return _uid;
		}
		set
		{
			_uid = value;
		}
	}

	public string token
	{
		get
		{
			return _token;
		}
		set
		{
			_token = value;
		}
	}

	public string tokenType
	{
		get
		{
			return _tokenType;
		}
		set
		{
			_tokenType = value;
		}
	}

	public string context
	{
		get
		{
			return _context;
		}
		set
		{
			_context = value;
		}
	}

	public CommonRequest()
	{
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(uid, 0, true);
		_os.Write(token, 1, true);
		_os.Write(tokenType, 2, true);
		_os.Write(context, 3, true);
	}

	/// <summary>
	/// uid, token and tokenType are read with isRequire: true, so input missing any of tags 0 to 2
	/// is treated as an error by the reader instead of keeping the empty default. Only context is
	/// optional.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		uid = _is.Read(uid, 0, isRequire: true);
		token = _is.Read(token, 1, isRequire: true);
		tokenType = _is.Read(tokenType, 2, isRequire: true);
		context = _is.Read(context, 3, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(uid, "uid");
		jceDisplayer.Display(token, "token");
		jceDisplayer.Display(tokenType, "tokenType");
		jceDisplayer.Display(context, "context");
	}
}

public sealed class CommonResponse : JceStruct
{
	private string _status = "";

	private string _message = "";

	private string _context = "";

	public string status
	{
		get
		{
			return _status;
		}
		set
		{
			_status = value;
		}
	}

	public string message
	{
		get
		{
			return _message;
		}
		set
		{
			_message = value;
		}
	}

	public string context
	{
		get
		{
			return _context;
		}
		set
		{
			_context = value;
		}
	}

	public CommonResponse()
	{
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(status, 0, true);
		_os.Write(message, 1, true);
		_os.Write(context, 2, true);
	}

	/// <summary>
	/// status and message are required on read, while context on tag 2 may be absent and then keeps
	/// its current value.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		status = _is.Read(status, 0, isRequire: true);
		message = _is.Read(message, 1, isRequire: true);
		context = _is.Read(context, 2, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(status, "status");
		jceDisplayer.Display(message, "message");
		jceDisplayer.Display(context, "context");
	}
}

public sealed class GetBalanceReq : JceStruct
{
	/// <summary>
	/// commonData and reqData have no initializer, so a new request holds null in both until they
	/// are assigned or read from tags 0 and 1.
	/// </summary>
	public CommonRequest commonData { get; set; }

	public GetBalanceReqData reqData { get; set; }

	public GetBalanceReq()
	{
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(commonData, 0);
		_os.Write(reqData, 1);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		commonData = _is.Read(commonData, 0, isRequire: false);
		reqData = _is.Read(reqData, 1, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(commonData, "commonData");
		jceDisplayer.Display(reqData, "reqData");
	}
}
