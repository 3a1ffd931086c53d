/*
 * Defines a request and response pair around a string value tied to a user. UserAdPrivacyReq sends
 * a UserId, a webInfo string and the value. UserAdPrivacyRsp returns a code, a message and a
 * value. Both classes use Jce tags 0 to 2 in declaration order, and all reads are optional.
 */
#define TRACE
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace PresenterServer;

public sealed class UserAdPrivacyReq : JceStruct
{
	private string _webInfo = "";

	private string _value = "";

	public UserId userId { get; set; }

	public string webInfo
	{
		get
		{
			return _webInfo;
		}
		set
		{
			_webInfo = value;
		}
	}

	/// <summary>
	/// The property is named value, so inside its setter the bare word value is the incoming
	/// argument, not the property, and _value = value stores that argument.
	/// </summary>
	public string value
	{
		get
		{
			return _value;
		}
		set
		{
			_value = value;
		}
	}

	public UserAdPrivacyReq()
	{
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(userId, 0);
		_os.Write(webInfo, 1, true);
		_os.Write(value, 2, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		userId = _is.Read(userId, 0, isRequire: false);
		webInfo = _is.Read(webInfo, 1, isRequire: false);
		value = _is.Read(value, 2, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(userId, "userId");
		jceDisplayer.Display(webInfo, "webInfo");
		jceDisplayer.Display(value, "value");
	}
}

public sealed class UserAdPrivacyRsp : JceStruct
{
	private string _message = "";

	private int _code;

	private string _value = "";

	public int code
	{
		get
		{
			return _code;
		}
		set
		{
			_code = value;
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

	public string value
	{
		get
		{
			return _value;
		}
		set
		{
			_value = value;
		}
	}

	public UserAdPrivacyRsp()
	{
	}

	/// <summary>
	/// The code goes under tag 0 and the two strings under tags 1 and 2, matching the reads in
	/// ReadFrom.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(code, 0);
		_os.Write(message, 1, true);
		_os.Write(value, 2, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		code = _is.Read(code, 0, isRequire: false);
		message = _is.Read(message, 1, isRequire: false);
		value = _is.Read(value, 2, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(code, "code");
		jceDisplayer.Display(message, "message");
		jceDisplayer.Display(value, "value");
	}
}
