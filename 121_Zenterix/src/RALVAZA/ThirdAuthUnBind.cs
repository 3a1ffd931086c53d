/*
 * Defines a request and response pair. The request sends a header followed by a long uid, an
 * openId string, an openType code and optional login state data at tags 1 to 4. The response
 * carries only a common response header, and both classes require that header on read.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA {
public sealed class ThirdAuthUnBindReq : JceStruct
{
	public CommRequestHeader header
	{
		get;
		set;
	}

	public long uid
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

	public string openId
	{
		get
		{
			return _openId;
		}
		set
		{
			_openId = value;
		}
	}

	public int openType
	{
		get;
		set;
	}

	public AuthLoginStateData loginStateData
	{
		get;
		set;
	}

	/// <summary>
	/// Each field goes out under a fixed tag from 0 to 4. Renumbering any tag would stop the other
	/// side from finding that field, because ReadFrom looks fields up by tag, not by position.
	/// </summary>
	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(header, 0);
		_os.Write(uid, 1);
		_os.Write(openId, 2, true);
		_os.Write(openType, 3);
		_os.Write(loginStateData, 4);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		header = (CommRequestHeader)_is.Read<CommRequestHeader>(header, 0, true);
		uid = _is.Read(uid, 1, false);
		openId = _is.Read(openId, 2, false);
		openType = _is.Read(openType, 3, false);
		loginStateData = (AuthLoginStateData)_is.Read<AuthLoginStateData>(loginStateData, 4, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(header, "header");
		_ds.Display(uid, "uid");
		_ds.Display(openId, "openId");
		_ds.Display(openType, "openType");
		_ds.Display(loginStateData, "loginStateData");
	}
	#region Field
	private long _uid;
	private string _openId = "";
	#endregion
}

/// <summary>
/// Carries nothing but the header, so the outcome of the request can only come from the header's
/// signResult, returnCode and message fields.
/// </summary>
public sealed class ThirdAuthUnBindRsp : JceStruct
{
	public CommResponseHeader header
	{
		get;
		set;
	}

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(header, 0);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		header = (CommResponseHeader)_is.Read<CommResponseHeader>(header, 0, true);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(header, "header");
	}
}

}
