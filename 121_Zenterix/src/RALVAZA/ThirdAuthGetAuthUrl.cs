/*
 * Defines a request and response pair. The request carries a header, a state string and optional
 * login state data, and the response returns a header and an authUrl string. Both classes read
 * their header as required and every other tag as optional.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA {
public sealed class ThirdAuthGetAuthUrlReq : JceStruct
{
	public CommRequestHeader header
	{
		get;
		set;
	}

	public string state
	{
		get
		{
			return _state;
		}
		set
		{
			_state = value;
		}
	}

	public AuthLoginStateData loginStateData
	{
		get;
		set;
	}

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(header, 0);
		// On read, an absent tag 1 leaves state at its current value, which is empty on a fresh
		// instance.
		_os.Write(state, 1, true);
		_os.Write(loginStateData, 2);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		header = (CommRequestHeader)_is.Read<CommRequestHeader>(header, 0, true);
		state = _is.Read(state, 1, false);
		loginStateData = (AuthLoginStateData)_is.Read<AuthLoginStateData>(loginStateData, 2, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(header, "header");
		_ds.Display(state, "state");
		_ds.Display(loginStateData, "loginStateData");
	}
	#region Field
	private string _state = "";
	#endregion
}

/// <summary>
/// Response to the request above. Its header is required on read, and authUrl at tag 1 stays empty
/// when the stream lacks it and nothing set it before.
/// </summary>
public sealed class ThirdAuthGetAuthUrlRsp : JceStruct
{
	public CommResponseHeader header
	{
		get;
		set;
	}

	public string authUrl
	{
		get
		{
			return _authUrl;
		}
		set
		{
			_authUrl = value;
		}
	}

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(header, 0);
		_os.Write(authUrl, 1, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		header = (CommResponseHeader)_is.Read<CommResponseHeader>(header, 0, true);
		authUrl = _is.Read(authUrl, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(header, "header");
		_ds.Display(authUrl, "authUrl");
	}
	#region Field
	private string _authUrl = "";
	#endregion
}

}
