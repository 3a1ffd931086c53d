/*
 * Describes one game with a long id, six strings, a list of tag strings and a nested GameDetailPc
 * from GameRecommend, serialized at tags 0–8. The declarations mix field-backed strings with
 * auto-properties, but the tags still follow declaration order, and WriteTo, ReadFrom and Display
 * all use that order. The id starts at 0 and the strings at "", while the two auto-properties
 * start null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using GameRecommend;
using Wup.Jce;

namespace ZENTERIX;

public sealed class SSimulatorGame : JceStruct
{
	private long _lGameId;

	private string _sGameName = "";

	private string _sGameIcon = "";

	private string _sGameIntro = "";

	private string _sApkInfo = "";

	private string _sAdrPackageName = "";

	private string _sGameBrief = "";

	public long lGameId
	{
		get
		{
			return _lGameId;
		}
		set
		{
			_lGameId = value;
		}
	}

	public string sGameName
	{
		get
		{
			return _sGameName;
		}
		set
		{
			_sGameName = value;
		}
	}

	public string sGameIcon
	{
		get
		{
			return _sGameIcon;
		}
		set
		{
			_sGameIcon = value;
		}
	}

	public string sGameIntro
	{
		get
		{
			return _sGameIntro;
		}
		set
		{
			_sGameIntro = value;
		}
	}

	public string sApkInfo
	{
		get
		{
			return _sApkInfo;
		}
		set
		{
			_sApkInfo = value;
		}
	}

	/// <summary>
	/// vTagContent is an auto-property with no initializer, so it is null until set or read. It
	/// takes tag 5, between sApkInfo and sAdrPackageName.
	/// </summary>
	public List<string> vTagContent { get; set; }

	public string sAdrPackageName
	{
		get
		{
			return _sAdrPackageName;
		}
		set
		{
			_sAdrPackageName = value;
		}
	}

	public string sGameBrief
	{
		get
		{
			return _sGameBrief;
		}
		set
		{
			_sGameBrief = value;
		}
	}

	/// <summary>
	/// tGameDetail is a whole object kept inside this record at tag 8, and it also starts null.
	/// </summary>
	public GameDetailPc tGameDetail { get; set; }

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(lGameId, 0);
		_os.Write(sGameName, 1, tag_require: true);
		_os.Write(sGameIcon, 2, tag_require: true);
		_os.Write(sGameIntro, 3, tag_require: true);
		_os.Write(sApkInfo, 4, tag_require: true);
		_os.Write(vTagContent, 5);
		_os.Write(sAdrPackageName, 6, tag_require: true);
		_os.Write(sGameBrief, 7, tag_require: true);
		// The nested GameDetailPc is written at tag 8 through the same Write call used for the
		// scalar and string values.
		_os.Write(tGameDetail, 8);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		lGameId = _is.Read(lGameId, 0, required: false);
		sGameName = _is.Read(sGameName, 1, required: false);
		sGameIcon = _is.Read(sGameIcon, 2, required: false);
		sGameIntro = _is.Read(sGameIntro, 3, required: false);
		sApkInfo = _is.Read(sApkInfo, 4, required: false);
		// The list result is cast to List<string>, matching the declared type of vTagContent.
		vTagContent = (List<string>)_is.Read(vTagContent, 5, required: false);
		sAdrPackageName = _is.Read(sAdrPackageName, 6, required: false);
		sGameBrief = _is.Read(sGameBrief, 7, required: false);
		// The result is cast to GameDetailPc, and the cast throws if Read returns an object of
		// another type.
		tGameDetail = (GameDetailPc)_is.Read(tGameDetail, 8, required: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(lGameId, "lGameId");
		jceDisplayer.Display(sGameName, "sGameName");
		jceDisplayer.Display(sGameIcon, "sGameIcon");
		jceDisplayer.Display(sGameIntro, "sGameIntro");
		jceDisplayer.Display(sApkInfo, "sApkInfo");
		jceDisplayer.Display(vTagContent, "vTagContent");
		jceDisplayer.Display(sAdrPackageName, "sAdrPackageName");
		jceDisplayer.Display(sGameBrief, "sGameBrief");
		jceDisplayer.Display(tGameDetail, "tGameDetail");
	}
}
