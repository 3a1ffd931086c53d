/*
 * Describes one version of an extension as a Jce struct of twenty fields under tags 0 through 19:
 * six ints, twelve strings, a list of ExtComEndpoint entries at tag 16 and a long-to-string map at
 * tag 19. It is nested in ExtMain at tag 7. WriteTo, ReadFrom and Display all walk the fields in
 * tag order, so a new field needs a new tag added consistently to all three.
 */
using System.Text;
using System.Collections.Generic;

using Wup.Jce;

namespace MidExtQuery 
{
public sealed class ExtVersion : JceStruct
{
	public ExtVersion()
	{
	}

	/// <summary>
	/// This id is an int, while ExtMain and GetIncrementalUpdateSourceReq carry an extension
	/// version id as a long, so moving a value from those fields into this one needs an explicit
	/// cast.
	/// </summary>
	public int extVersionId
	{
		get { return _extVersionId; }
		set { _extVersionId = value; }
	}
	int _extVersionId;

	public string extName
	{
		get { return _extName; }
		set { _extName = value; }
	}
	string _extName = "";

	public string extAuthorName
	{
		get { return _extAuthorName; }
		set { _extAuthorName = value; }
	}
	string _extAuthorName = "";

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

	public int extVersionAudit
	{
		get { return _extVersionAudit; }
		set { _extVersionAudit = value; }
	}
	int _extVersionAudit;

	public int extVersionDisable
	{
		get { return _extVersionDisable; }
		set { _extVersionDisable = value; }
	}
	int _extVersionDisable;

	public int extIsEbs
	{
		get { return _extIsEbs; }
		set { _extIsEbs = value; }
	}
	int _extIsEbs;

	public string extEbsDomain
	{
		get { return _extEbsDomain; }
		set { _extEbsDomain = value; }
	}
	string _extEbsDomain = "";

	public string extTestUri
	{
		get { return _extTestUri; }
		set { _extTestUri = value; }
	}
	string _extTestUri = "";

	public string extResourceUrl
	{
		get { return _extResourceUrl; }
		set { _extResourceUrl = value; }
	}
	string _extResourceUrl = "";

	public string extBuildUrl
	{
		get { return _extBuildUrl; }
		set { _extBuildUrl = value; }
	}
	string _extBuildUrl = "";

	public string extLogo
	{
		get { return _extLogo; }
		set { _extLogo = value; }
	}
	string _extLogo = "";

	public string extIcon
	{
		get { return _extIcon; }
		set { _extIcon = value; }
	}
	string _extIcon = "";

	public string extBrief
	{
		get { return _extBrief; }
		set { _extBrief = value; }
	}
	string _extBrief = "";

	public string extDesc
	{
		get { return _extDesc; }
		set { _extDesc = value; }
	}
	string _extDesc = "";

	/// <summary>
	/// The endpoint list and the tag map are auto-properties with no initializer, so they stay null
	/// until set or read.
	/// </summary>
	public List<ExtComEndpoint> extEndpoints
	{
		get;
		set;
	}

	public string extSdkVersion
	{
		get { return _extSdkVersion; }
		set { _extSdkVersion = value; }
	}
	string _extSdkVersion = "";

	public int extVersionOnline
	{
		get { return _extVersionOnline; }
		set { _extVersionOnline = value; }
	}
	int _extVersionOnline;

	/// <summary>
	/// Keys are longs and values are strings; the map is written at tag 19 after a cast to
	/// IDictionary, which selects the map overload.
	/// </summary>
	public Dictionary<long, string> extTagInfos
	{
		get;
		set;
	}

	/// <summary>
	/// The twelve string fields are written with the extra true argument, and the six ints, the
	/// list and the map use the two-argument form.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(extVersionId, 0);
		_os.Write(extName, 1, true);
		_os.Write(extAuthorName, 2, true);
		_os.Write(extVersion, 3, true);
		_os.Write(extVersionType, 4);
		_os.Write(extVersionAudit, 5);
		_os.Write(extVersionDisable, 6);
		_os.Write(extIsEbs, 7);
		_os.Write(extEbsDomain, 8, true);
		_os.Write(extTestUri, 9, true);
		_os.Write(extResourceUrl, 10, true);
		_os.Write(extBuildUrl, 11, true);
		_os.Write(extLogo, 12, true);
		_os.Write(extIcon, 13, true);
		_os.Write(extBrief, 14, true);
		_os.Write(extDesc, 15, true);
		// Casting to object routes the list to the general Write overload.
		_os.Write((object)extEndpoints, 16);
		_os.Write(extSdkVersion, 17, true);
		_os.Write(extVersionOnline, 18);
		_os.Write((System.Collections.IDictionary)extTagInfos, 19);
	}

	/// <summary>
	/// All twenty reads are optional and fall back to the current values, so decoding data that
	/// lacks the later tags leaves those members at their defaults.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		extVersionId = _is.Read(extVersionId, 0, false);
		extName = _is.Read(extName, 1, false);
		extAuthorName = _is.Read(extAuthorName, 2, false);
		extVersion = _is.Read(extVersion, 3, false);
		extVersionType = _is.Read(extVersionType, 4, false);
		extVersionAudit = _is.Read(extVersionAudit, 5, false);
		extVersionDisable = _is.Read(extVersionDisable, 6, false);
		extIsEbs = _is.Read(extIsEbs, 7, false);
		extEbsDomain = _is.Read(extEbsDomain, 8, false);
		extTestUri = _is.Read(extTestUri, 9, false);
		extResourceUrl = _is.Read(extResourceUrl, 10, false);
		extBuildUrl = _is.Read(extBuildUrl, 11, false);
		extLogo = _is.Read(extLogo, 12, false);
		extIcon = _is.Read(extIcon, 13, false);
		extBrief = _is.Read(extBrief, 14, false);
		extDesc = _is.Read(extDesc, 15, false);
		// The generic Read returns object, which is cast back here to the concrete list type.
		extEndpoints = (List<ExtComEndpoint>)_is.Read(extEndpoints, 16, false);
		extSdkVersion = _is.Read(extSdkVersion, 17, false);
		extVersionOnline = _is.Read(extVersionOnline, 18, false);
		extTagInfos = (Dictionary<long, string>)_is.Read(extTagInfos, 19, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(extVersionId, "extVersionId");
		_ds.Display(extName, "extName");
		_ds.Display(extAuthorName, "extAuthorName");
		_ds.Display(extVersion, "extVersion");
		_ds.Display(extVersionType, "extVersionType");
		_ds.Display(extVersionAudit, "extVersionAudit");
		_ds.Display(extVersionDisable, "extVersionDisable");
		_ds.Display(extIsEbs, "extIsEbs");
		_ds.Display(extEbsDomain, "extEbsDomain");
		_ds.Display(extTestUri, "extTestUri");
		_ds.Display(extResourceUrl, "extResourceUrl");
		_ds.Display(extBuildUrl, "extBuildUrl");
		_ds.Display(extLogo, "extLogo");
		_ds.Display(extIcon, "extIcon");
		_ds.Display(extBrief, "extBrief");
		_ds.Display(extDesc, "extDesc");
		_ds.Display(extEndpoints, "extEndpoints");
		_ds.Display(extSdkVersion, "extSdkVersion");
		_ds.Display(extVersionOnline, "extVersionOnline");
		_ds.Display(extTagInfos, "extTagInfos");
	}
}
}
