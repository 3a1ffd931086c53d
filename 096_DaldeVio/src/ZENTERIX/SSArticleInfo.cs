/*
 * Holds one article record with an id, a title, a URL, a tag string and a creation time, and moves
 * it to and from the Jce format by tag number. WriteTo and ReadFrom use the same tag for each
 * property, 0 through 4 in declaration order, and Display prints the properties in that order.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class SSArticleInfo : JceStruct
{
	private int _id;

	/// <summary>
	/// The string backing fields start as "" rather than null, so an instance that was never read
	/// from still has non-null strings to write, while _id and _lCreateTime start at 0.
	/// </summary>
	private string _sTitle = "";

	private string _sUrl = "";

	private string _sTag = "";

	private long _lCreateTime;

	public int id
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}

	public string sTitle
	{
		get
		{
			return _sTitle;
		}
		set
		{
			_sTitle = value;
		}
	}

	public string sUrl
	{
		get
		{
			return _sUrl;
		}
		set
		{
			_sUrl = value;
		}
	}

	public string sTag
	{
		get
		{
			return _sTag;
		}
		set
		{
			_sTag = value;
		}
	}

	public long lCreateTime
	{
		get
		{
			return _lCreateTime;
		}
		set
		{
			_lCreateTime = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(id, 0);
		// The three strings are written with tag_require: true, while the int and the long use the
		// plain overload.
		_os.Write(sTitle, 1, tag_require: true);
		_os.Write(sUrl, 2, tag_require: true);
		_os.Write(sTag, 3, tag_require: true);
		_os.Write(lCreateTime, 4);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// Each Read is handed the property's current value, and its result replaces that value.
		id = _is.Read(id, 0, required: false);
		sTitle = _is.Read(sTitle, 1, required: false);
		sUrl = _is.Read(sUrl, 2, required: false);
		sTag = _is.Read(sTag, 3, required: false);
		lCreateTime = _is.Read(lCreateTime, 4, required: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(id, "id");
		jceDisplayer.Display(sTitle, "sTitle");
		jceDisplayer.Display(sUrl, "sUrl");
		jceDisplayer.Display(sTag, "sTag");
		jceDisplayer.Display(lCreateTime, "lCreateTime");
	}
}
