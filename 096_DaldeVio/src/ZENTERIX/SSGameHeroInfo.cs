/*
 * Describes one hero entry with nine properties, serialized at tags 0–8 in declaration order.
 * WriteTo, ReadFrom and Display each walk the properties in that same order. A new property needs
 * the next free tag, 9, in both WriteTo and ReadFrom, or values would land in the wrong properties
 * on read.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class SSGameHeroInfo : JceStruct
{
	/// <summary>
	/// All six strings default to "" and all three ints to 0, explicitly for _iHeroId and _iGameId
	/// and implicitly for _iLiveCount.
	/// </summary>
	private string _sHeroName = "";

	private string _sIcon = "";

	private int _iLiveCount;

	private string _sListUrl = "";

	private int _iHeroId = 0;

	private string _sTagName = "";

	private string _sWebUrl = "";

	private int _iGameId = 0;

	private string _sFilterLib = "";

	public string sHeroName
	{
		get
		{
			return _sHeroName;
		}
		set
		{
			_sHeroName = value;
		}
	}

	public string sIcon
	{
		get
		{
			return _sIcon;
		}
		set
		{
			_sIcon = value;
		}
	}

	public int iLiveCount
	{
		get
		{
			return _iLiveCount;
		}
		set
		{
			_iLiveCount = value;
		}
	}

	public string sListUrl
	{
		get
		{
			return _sListUrl;
		}
		set
		{
			_sListUrl = value;
		}
	}

	public int iHeroId
	{
		get
		{
			return _iHeroId;
		}
		set
		{
			_iHeroId = value;
		}
	}

	public string sTagName
	{
		get
		{
			return _sTagName;
		}
		set
		{
			_sTagName = value;
		}
	}

	public string sWebUrl
	{
		get
		{
			return _sWebUrl;
		}
		set
		{
			_sWebUrl = value;
		}
	}

	public int iGameId
	{
		get
		{
			return _iGameId;
		}
		set
		{
			_iGameId = value;
		}
	}

	public string sFilterLib
	{
		get
		{
			return _sFilterLib;
		}
		set
		{
			_sFilterLib = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		// Strings pass tag_require: true and ints use the plain overload. Each tag here matches
		// the one in ReadFrom; for example, iHeroId is tag 4 on both sides.
		_os.Write(sHeroName, 0, tag_require: true);
		_os.Write(sIcon, 1, tag_require: true);
		_os.Write(iLiveCount, 2);
		_os.Write(sListUrl, 3, tag_require: true);
		_os.Write(iHeroId, 4);
		_os.Write(sTagName, 5, tag_require: true);
		_os.Write(sWebUrl, 6, tag_require: true);
		_os.Write(iGameId, 7);
		_os.Write(sFilterLib, 8, tag_require: true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// Every read passes required: false and assigns the result back to the same property it
		// took its current value from.
		sHeroName = _is.Read(sHeroName, 0, required: false);
		sIcon = _is.Read(sIcon, 1, required: false);
		iLiveCount = _is.Read(iLiveCount, 2, required: false);
		sListUrl = _is.Read(sListUrl, 3, required: false);
		iHeroId = _is.Read(iHeroId, 4, required: false);
		sTagName = _is.Read(sTagName, 5, required: false);
		sWebUrl = _is.Read(sWebUrl, 6, required: false);
		iGameId = _is.Read(iGameId, 7, required: false);
		sFilterLib = _is.Read(sFilterLib, 8, required: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		// Each value is labelled with its property name as a literal string, so renaming a
		// property leaves the old label until the literal is changed too.
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(sHeroName, "sHeroName");
		jceDisplayer.Display(sIcon, "sIcon");
		jceDisplayer.Display(iLiveCount, "iLiveCount");
		jceDisplayer.Display(sListUrl, "sListUrl");
		jceDisplayer.Display(iHeroId, "iHeroId");
		jceDisplayer.Display(sTagName, "sTagName");
		jceDisplayer.Display(sWebUrl, "sWebUrl");
		jceDisplayer.Display(iGameId, "iGameId");
		jceDisplayer.Display(sFilterLib, "sFilterLib");
	}
}
