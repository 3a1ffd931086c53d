/*
 * Defines the request and response structs for an incremental update source. The request puts the
 * user id and common request block first (tags 0 and 1). Tags 2 to 9 then hold the uid, the
 * extension uuid, two pairs of version id and version string, and a source path and md5 string.
 * The response holds a common response block and an IncrementalUpdateSource struct at tags 0 and
 * 1, and each struct's WriteTo, ReadFrom and Display use the same tag order.
 */
using System.Text;

using Wup.Jce;

namespace MidExtQuery 
{
public sealed class GetIncrementalUpdateSourceReq : JceStruct
{
	public GetIncrementalUpdateSourceReq()
	{
	}

	public ZENTERIX.UserId tId
	{
		get;
		set;
	}

	public MidExtComm.ExtCommonRequest request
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

	public string extUuid
	{
		get { return _extUuid; }
		set { _extUuid = value; }
	}
	string _extUuid = "";

	/// <summary>
	/// Two version pairs travel side by side: extVersionId and extVersion at tags 4 and 5, and
	/// extLocalVersionId and extLocalVersion at tags 6 and 7. Each id is a long and each version is
	/// a string.
	/// </summary>
	public long extVersionId
	{
		get { return _extVersionId; }
		set { _extVersionId = value; }
	}
	long _extVersionId;

	public string extVersion
	{
		get { return _extVersion; }
		set { _extVersion = value; }
	}
	string _extVersion = "";

	public long extLocalVersionId
	{
		get { return _extLocalVersionId; }
		set { _extLocalVersionId = value; }
	}
	long _extLocalVersionId;

	public string extLocalVersion
	{
		get { return _extLocalVersion; }
		set { _extLocalVersion = value; }
	}
	string _extLocalVersion = "";

	public string sourcePath
	{
		get { return _sourcePath; }
		set { _sourcePath = value; }
	}
	string _sourcePath = "";

	/// <summary>
	/// The md5 is carried as an ordinary string like the other text fields; this struct neither
	/// computes nor checks it.
	/// </summary>
	public string sourceMd5
	{
		get { return _sourceMd5; }
		set { _sourceMd5 = value; }
	}
	string _sourceMd5 = "";

	/// <summary>
	/// Unlike ExtMain, where the uuid is tag 0, this request starts with the two nested structs, so
	/// the same field names sit at different tag numbers in different structs.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write((JceStruct)tId, 0);
		_os.Write((JceStruct)request, 1);
		_os.Write(uid, 2);
		_os.Write(extUuid, 3, true);
		_os.Write(extVersionId, 4);
		_os.Write(extVersion, 5, true);
		_os.Write(extLocalVersionId, 6);
		_os.Write(extLocalVersion, 7, true);
		_os.Write(sourcePath, 8, true);
		_os.Write(sourceMd5, 9, true);
	}

	/// <summary>
	/// Reads are optional with the current values as fallbacks, so a fresh request keeps empty
	/// strings and zero ids for any tag the stream lacks.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
		request = (MidExtComm.ExtCommonRequest)_is.Read(request, 1, false);
		uid = _is.Read(uid, 2, false);
		extUuid = _is.Read(extUuid, 3, false);
		extVersionId = _is.Read(extVersionId, 4, false);
		extVersion = _is.Read(extVersion, 5, false);
		extLocalVersionId = _is.Read(extLocalVersionId, 6, false);
		extLocalVersion = _is.Read(extLocalVersion, 7, false);
		sourcePath = _is.Read(sourcePath, 8, false);
		sourceMd5 = _is.Read(sourceMd5, 9, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(tId, "tId");
		_ds.Display(request, "request");
		_ds.Display(uid, "uid");
		_ds.Display(extUuid, "extUuid");
		_ds.Display(extVersionId, "extVersionId");
		_ds.Display(extVersion, "extVersion");
		_ds.Display(extLocalVersionId, "extLocalVersionId");
		_ds.Display(extLocalVersion, "extLocalVersion");
		_ds.Display(sourcePath, "sourcePath");
		_ds.Display(sourceMd5, "sourceMd5");
	}
}

/// <summary>
/// Holds the reply, with both members as auto-properties that stay null until assigned or read.
/// </summary>
public sealed class GetIncrementalUpdateSourceResp : JceStruct
{
	public GetIncrementalUpdateSourceResp()
	{
	}

	public MidExtComm.ExtCommonResponse response
	{
		get;
		set;
	}

	public IncrementalUpdateSource incrementalUpdateSource
	{
		get;
		set;
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write((JceStruct)response, 0);
		_os.Write((JceStruct)incrementalUpdateSource, 1);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		response = (MidExtComm.ExtCommonResponse)_is.Read(response, 0, false);
		incrementalUpdateSource = (IncrementalUpdateSource)_is.Read(incrementalUpdateSource, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(response, "response");
		_ds.Display(incrementalUpdateSource, "incrementalUpdateSource");
	}
}
}
