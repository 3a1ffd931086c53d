/*
 * Holds a guardian notice as a Jce struct with eighteen properties under tags 0 to 17. The
 * properties cover the anchor, the guardian, levels, logos, dates and the operation type. WriteTo
 * and ReadFrom use one tag per property in declaration order, and Display prints them in that
 * order. Every property except eNoticeType has a private backing field; the six string fields
 * start as empty strings.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 守护主播数据通知
/// </summary>
public sealed class GuardianPresenterInfoNotice : Wup.Jce.JceStruct
{
	/// <summary>
	/// 主播UID
	/// </summary>
	public long lUid
	{
		get
		{
			return _lUid;
		}
		set
		{
			_lUid = value;
		}
	}

	/// <summary>
	/// 主播昵称
	/// </summary>
	public string sNick
	{
		get
		{
			return _sNick;
		}
		set
		{
			_sNick = value;
		}
	}

	/// <summary>
	/// 主播等级
	/// </summary>
	public int iLevel
	{
		get
		{
			return _iLevel;
		}
		set
		{
			_iLevel = value;
		}
	}

	/// <summary>
	/// 守护UID
	/// </summary>
	public long lGuardianUid
	{
		get
		{
			return _lGuardianUid;
		}
		set
		{
			_lGuardianUid = value;
		}
	}

	/// <summary>
	/// 守护昵称
	/// </summary>
	public string sGuardianNick
	{
		get
		{
			return _sGuardianNick;
		}
		set
		{
			_sGuardianNick = value;
		}
	}

	/// <summary>
	/// 公告类型，0=开通，1=续费
	/// </summary>
	public int eNoticeType
	{
		// Unlike its neighbours, this is an auto-property with no backing field; it starts at 0,
		// the first documented notice type.
		get;
		set;
	}

	/// <summary>
	/// 开通第几天
	/// </summary>
	public int iOpenDays
	{
		get
		{
			return _iOpenDays;
		}
		set
		{
			_iOpenDays = value;
		}
	}

	/// <summary>
	/// 前一天等级
	/// </summary>
	public int iLastLevel
	{
		get
		{
			return _iLastLevel;
		}
		set
		{
			_iLastLevel = value;
		}
	}

	/// <summary>
	/// 当前贵族等级
	/// </summary>
	public int iNobleLevel
	{
		get
		{
			return _iNobleLevel;
		}
		set
		{
			_iNobleLevel = value;
		}
	}

	/// <summary>
	/// 守护头像
	/// </summary>
	public string sGuardianLogo
	{
		get
		{
			return _sGuardianLogo;
		}
		set
		{
			_sGuardianLogo = value;
		}
	}

	/// <summary>
	/// 游戏ID
	/// </summary>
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

	/// <summary>
	/// 守护类型，参考EGuardType定义
	/// </summary>
	public int iGuardType
	{
		get
		{
			return _iGuardType;
		}
		set
		{
			_iGuardType = value;
		}
	}

	/// <summary>
	/// 主播logo，对应eGuardType，默认为非游戏主播logo(303_1.png)
	/// </summary>
	public string sAnchorLogo
	{
		get
		{
			return _sAnchorLogo;
		}
		set
		{
			_sAnchorLogo = value;
		}
	}

	/// <summary>
	/// 开通的时候的时间戳，单位为秒
	/// </summary>
	public long lCommemorateDay
	{
		// Seconds, unlike the millisecond times used elsewhere in these structs: 60 here means one
		// minute after the epoch.
		get
		{
			return _lCommemorateDay;
		}
		set
		{
			_lCommemorateDay = value;
		}
	}

	/// <summary>
	/// 守护过期时间，单位为秒，如果为0的话，则没有过期时间
	/// </summary>
	public long lEndTime
	{
		// Per the doc comment, 0 means no expiry, so code comparing this with the current time
		// must test for 0 first; a plain comparison would treat 0 as long past.
		get
		{
			return _lEndTime;
		}
		set
		{
			_lEndTime = value;
		}
	}

	/// <summary>
	/// 陪伴的天数
	/// </summary>
	public int iAccompanyDay
	{
		get
		{
			return _iAccompanyDay;
		}
		set
		{
			_iAccompanyDay = value;
		}
	}

	/// <summary>
	/// 添加守护特效的载体，即添加在宝箱/小花花等后面的文字。
	/// </summary>
	public string sGuardName
	{
		get
		{
			return _sGuardName;
		}
		set
		{
			_sGuardName = value;
		}
	}

	/// <summary>
	/// 守护操作类型：0是cms，1是用户续费，2是管理员续费
	/// </summary>
	public int iOpType
	{
		// Stored as given; nothing checks it against the three documented values.
		get
		{
			return _iOpType;
		}
		set
		{
			_iOpType = value;
		}
	}

	/// <summary>
	/// Tags run without gaps from 0 to 17 in property order. A new field would take tag 18 and need
	/// matching lines in ReadFrom and Display.
	/// </summary>
	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(lUid, 0);
		_os.Write(sNick, 1, true);
		_os.Write(iLevel, 2);
		_os.Write(lGuardianUid, 3);
		_os.Write(sGuardianNick, 4, true);
		_os.Write(eNoticeType, 5);
		_os.Write(iOpenDays, 6);
		_os.Write(iLastLevel, 7);
		_os.Write(iNobleLevel, 8);
		_os.Write(sGuardianLogo, 9, true);
		_os.Write(iGameId, 10);
		_os.Write(iGuardType, 11);
		_os.Write(sAnchorLogo, 12, true);
		_os.Write(lCommemorateDay, 13);
		_os.Write(lEndTime, 14);
		_os.Write(iAccompanyDay, 15);
		_os.Write(sGuardName, 16, true);
		_os.Write(iOpType, 17);
	}

	/// <summary>
	/// Each read passes required false and the current value, so an older sender that omits the
	/// higher tags leaves those properties at their defaults.
	/// </summary>
	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		lUid = _is.Read(lUid, 0, false);
		sNick = _is.Read(sNick, 1, false);
		iLevel = _is.Read(iLevel, 2, false);
		lGuardianUid = _is.Read(lGuardianUid, 3, false);
		sGuardianNick = _is.Read(sGuardianNick, 4, false);
		eNoticeType = _is.Read(eNoticeType, 5, false);
		iOpenDays = _is.Read(iOpenDays, 6, false);
		iLastLevel = _is.Read(iLastLevel, 7, false);
		iNobleLevel = _is.Read(iNobleLevel, 8, false);
		sGuardianLogo = _is.Read(sGuardianLogo, 9, false);
		iGameId = _is.Read(iGameId, 10, false);
		iGuardType = _is.Read(iGuardType, 11, false);
		sAnchorLogo = _is.Read(sAnchorLogo, 12, false);
		lCommemorateDay = _is.Read(lCommemorateDay, 13, false);
		lEndTime = _is.Read(lEndTime, 14, false);
		iAccompanyDay = _is.Read(iAccompanyDay, 15, false);
		sGuardName = _is.Read(sGuardName, 16, false);
		iOpType = _is.Read(iOpType, 17, false);
	}

	/// <summary>
	/// Display lists the fields in tag order, each labelled with its property name, at the indent
	/// level given in _level.
	/// </summary>
	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(lUid, "lUid");
		_ds.Display(sNick, "sNick");
		_ds.Display(iLevel, "iLevel");
		_ds.Display(lGuardianUid, "lGuardianUid");
		_ds.Display(sGuardianNick, "sGuardianNick");
		_ds.Display(eNoticeType, "eNoticeType");
		_ds.Display(iOpenDays, "iOpenDays");
		_ds.Display(iLastLevel, "iLastLevel");
		_ds.Display(iNobleLevel, "iNobleLevel");
		_ds.Display(sGuardianLogo, "sGuardianLogo");
		_ds.Display(iGameId, "iGameId");
		_ds.Display(iGuardType, "iGuardType");
		_ds.Display(sAnchorLogo, "sAnchorLogo");
		_ds.Display(lCommemorateDay, "lCommemorateDay");
		_ds.Display(lEndTime, "lEndTime");
		_ds.Display(iAccompanyDay, "iAccompanyDay");
		_ds.Display(sGuardName, "sGuardName");
		_ds.Display(iOpType, "iOpType");
	}

	/// <summary>
	/// The backing fields follow the property order; eNoticeType has none because it is an
	/// auto-property.
	/// </summary>
	long _lUid;

	string _sNick = "";

	int _iLevel;

	long _lGuardianUid;

	string _sGuardianNick = "";

	int _iOpenDays;

	int _iLastLevel;

	int _iNobleLevel;

	string _sGuardianLogo = "";

	int _iGameId;

	int _iGuardType;

	string _sAnchorLogo = "";

	long _lCommemorateDay;

	long _lEndTime;

	int _iAccompanyDay;

	string _sGuardName = "";

	int _iOpType;
}

}
