/*
 * Defines a request and response pair as Jce structs. The request carries a user id struct, a long
 * uid, a list of extension uuid strings and a common request block under tags 0 to 3. The response
 * carries a common response block and a string-to-int map under tags 0 and 1.
 */
using System.Text;
using System.Collections.Generic;

using Wup.Jce;

namespace MidExtQuery
{
public sealed class GetAnchorExtFeeChangeListReq : JceStruct
{
	public GetAnchorExtFeeChangeListReq()
	{
	}

	public ZENTERIX.UserId tId
	{
		get;
		set;
	}

	public long uid
	{
		get { return _uid; }
		set { _uid = value; }
	}
	long _uid;

	public List<string> extUuids
	{
		get;
		set;
	}

	public MidExtComm.ExtCommonRequest request
	{
		get;
		set;
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write((JceStruct)tId, 0);
		_os.Write(uid, 1);
		_os.Write((object)extUuids, 2);
		_os.Write((JceStruct)request, 3);
	}

	/// <summary>
	/// Nested structs are read with their current value passed in, which is null on a new request,
	/// and the result is cast back to the concrete type; the uuid list is cast to
	/// List&lt;string&gt; the same way.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
		uid = _is.Read(uid, 1, false);
		extUuids = (List<string>)_is.Read(extUuids, 2, false);
		request = (MidExtComm.ExtCommonRequest)_is.Read(request, 3, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(tId, "tId");
		_ds.Display(uid, "uid");
		_ds.Display(extUuids, "extUuids");
		_ds.Display(request, "request");
	}
}

/// <summary>
/// Response tags restart at 0 and are independent of the request's tag numbers; both members are
/// auto-properties that start as null.
/// </summary>
public sealed class GetAnchorExtFeeChangeListResp : JceStruct
{
	public GetAnchorExtFeeChangeListResp()
	{
	}

	public MidExtComm.ExtCommonResponse response
	{
		get;
		set;
	}

	public Dictionary<string, int> feeStatus
	{
		get;
		set;
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write((JceStruct)response, 0);
		// The cast to IDictionary selects the map overload of Write for the string-keyed int
		// values.
		_os.Write((System.Collections.IDictionary)feeStatus, 1);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		response = (MidExtComm.ExtCommonResponse)_is.Read(response, 0, false);
		feeStatus = (Dictionary<string, int>)_is.Read(feeStatus, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(response, "response");
		_ds.Display(feeStatus, "feeStatus");
	}
}
}
