/*
 * Holds one extension's main record and converts it to and from the Jce tagged format. WriteTo
 * emits sixteen values under tags 0 through 15. ReadFrom reads the same tags back, and Display
 * prints them through JceDisplayer in that same order, so all three methods must change together
 * when a field is added or renumbered. Three members are nested Jce structs: ExtVersion at tag 7,
 * ExtMainInspection at tag 9 and ExtAppCspPolicy at tag 10.
 */
using System.Text;

using Wup.Jce;

namespace MidExtQuery 
{
public sealed class ExtMain : JceStruct
{
	public ExtMain()
	{
	}

	/// <summary>
	/// String members start as the empty string rather than null, so a fresh instance displays and
	/// writes "" for them.
	/// </summary>
	public string extUuid
	{
		get { return _extUuid; }
		set { _extUuid = value; }
	}
	string _extUuid = "";

	public string extName
	{
		get { return _extName; }
		set { _extName = value; }
	}
	string _extName = "";

	public string extFrontDomain
	{
		get { return _extFrontDomain; }
		set { _extFrontDomain = value; }
	}
	string _extFrontDomain = "";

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

	public int extVersionType
	{
		get { return _extVersionType; }
		set { _extVersionType = value; }
	}
	int _extVersionType;

	public string authorAppId
	{
		get { return _authorAppId; }
		set { _authorAppId = value; }
	}
	string _authorAppId = "";

	/// <summary>
	/// The three struct-typed members are auto-properties with no initializer, so they are null on
	/// a new instance until assigned or read.
	/// </summary>
	public ExtVersion extVersionDetail
	{
		get;
		set;
	}

	public int extStatus
	{
		get { return _extStatus; }
		set { _extStatus = value; }
	}
	int _extStatus;

	public ExtMainInspection inspection
	{
		get;
		set;
	}

	public ExtAppCspPolicy extAppCspPolicy
	{
		get;
		set;
	}

	public int feeStatus
	{
		get { return _feeStatus; }
		set { _feeStatus = value; }
	}
	int _feeStatus;

	public int useTag
	{
		get { return _useTag; }
		set { _useTag = value; }
	}
	int _useTag;

	public string extAppStoreUrl
	{
		get { return _extAppStoreUrl; }
		set { _extAppStoreUrl = value; }
	}
	string _extAppStoreUrl = "";

	public string extMainType
	{
		get { return _extMainType; }
		set { _extMainType = value; }
	}
	string _extMainType = "";

	public long redDotTriggerTime
	{
		get { return _redDotTriggerTime; }
		set { _redDotTriggerTime = value; }
	}
	long _redDotTriggerTime;

	/// <summary>
	/// Each value goes out under a fixed numeric tag, and the tag identifies the field in encoded
	/// data, so existing tag numbers must not be changed or reused. The trailing true appears only
	/// on string writes.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(extUuid, 0, true);
		_os.Write(extName, 1, true);
		_os.Write(extFrontDomain, 2, true);
		_os.Write(extVersionId, 3);
		_os.Write(extVersion, 4, true);
		_os.Write(extVersionType, 5);
		_os.Write(authorAppId, 6, true);
		// The cast selects the JceStruct overload of Write for the nested struct, and it is
		// repeated at tags 9 and 10.
		_os.Write((JceStruct)extVersionDetail, 7);
		_os.Write(extStatus, 8);
		_os.Write((JceStruct)inspection, 9);
		_os.Write((JceStruct)extAppCspPolicy, 10);
		_os.Write(feeStatus, 11);
		_os.Write(useTag, 12);
		_os.Write(extAppStoreUrl, 13, true);
		_os.Write(extMainType, 14, true);
		_os.Write(redDotTriggerTime, 15);
	}

	/// <summary>
	/// Every Read passes the property's current value as the fallback and false as the required
	/// flag, so a stream lacking a tag leaves that property as it was.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		extUuid = _is.Read(extUuid, 0, false);
		extName = _is.Read(extName, 1, false);
		extFrontDomain = _is.Read(extFrontDomain, 2, false);
		extVersionId = _is.Read(extVersionId, 3, false);
		extVersion = _is.Read(extVersion, 4, false);
		extVersionType = _is.Read(extVersionType, 5, false);
		authorAppId = _is.Read(authorAppId, 6, false);
		// For nested structs the current value, which is null on a fresh object, is passed in, and
		// the returned object is cast back to the concrete type.
		extVersionDetail = (ExtVersion)_is.Read(extVersionDetail, 7, false);
		extStatus = _is.Read(extStatus, 8, false);
		inspection = (ExtMainInspection)_is.Read(inspection, 9, false);
		extAppCspPolicy = (ExtAppCspPolicy)_is.Read(extAppCspPolicy, 10, false);
		feeStatus = _is.Read(feeStatus, 11, false);
		useTag = _is.Read(useTag, 12, false);
		extAppStoreUrl = _is.Read(extAppStoreUrl, 13, false);
		extMainType = _is.Read(extMainType, 14, false);
		redDotTriggerTime = _is.Read(redDotTriggerTime, 15, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(extUuid, "extUuid");
		_ds.Display(extName, "extName");
		_ds.Display(extFrontDomain, "extFrontDomain");
		_ds.Display(extVersionId, "extVersionId");
		_ds.Display(extVersion, "extVersion");
		_ds.Display(extVersionType, "extVersionType");
		_ds.Display(authorAppId, "authorAppId");
		_ds.Display(extVersionDetail, "extVersionDetail");
		_ds.Display(extStatus, "extStatus");
		_ds.Display(inspection, "inspection");
		_ds.Display(extAppCspPolicy, "extAppCspPolicy");
		_ds.Display(feeStatus, "feeStatus");
		_ds.Display(useTag, "useTag");
		_ds.Display(extAppStoreUrl, "extAppStoreUrl");
		_ds.Display(extMainType, "extMainType");
		_ds.Display(redDotTriggerTime, "redDotTriggerTime");
	}
}
}
