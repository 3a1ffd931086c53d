/*
 * Holds one guard record as a Jce struct: user id, anchor id, guard level, end time and two
 * strings under tags 0 to 5. WriteTo, ReadFrom and Display all walk those tags in the same order.
 * Every member is backed by a private field, so none of them starts null; the strings start as
 * empty strings.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 守护信息
/// </summary>
public sealed class GuardInfo : Wup.Jce.JceStruct
{
	/// <summary>
	/// 用户ID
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
	/// 主播ID
	/// </summary>
	public long lPid
	{
		get
		{
			return _lPid;
		}
		set
		{
			_lPid = value;
		}
	}

	/// <summary>
	/// 活动的守护等级
	/// </summary>
	public int iGuardLevel
	{
		get
		{
			return _iGuardLevel;
		}
		set
		{
			_iGuardLevel = value;
		}
	}

	/// <summary>
	/// 到期时间
	/// </summary>
	public long lEndTime
	{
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
	/// 全局动效和作用，json
	/// </summary>
	public string sAttr
	{
		// Kept as a raw JSON string; nothing in this struct parses or checks it.
		get
		{
			return _sAttr;
		}
		set
		{
			_sAttr = value;
		}
	}

	/// <summary>
	/// icon地址
	/// </summary>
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

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(lUid, 0);
		_os.Write(lPid, 1);
		_os.Write(iGuardLevel, 2);
		_os.Write(lEndTime, 3);
		// Only the two string fields pass the extra true argument to Write.
		_os.Write(sAttr, 4, true);
		_os.Write(sIcon, 5, true);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		lUid = _is.Read(lUid, 0, false);
		lPid = _is.Read(lPid, 1, false);
		iGuardLevel = _is.Read(iGuardLevel, 2, false);
		lEndTime = _is.Read(lEndTime, 3, false);
		// A missing tag leaves the current value, so a fresh object read from a stream without tag
		// 4 keeps sAttr as an empty string.
		sAttr = _is.Read(sAttr, 4, false);
		sIcon = _is.Read(sIcon, 5, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(lUid, "lUid");
		_ds.Display(lPid, "lPid");
		_ds.Display(iGuardLevel, "iGuardLevel");
		_ds.Display(lEndTime, "lEndTime");
		_ds.Display(sAttr, "sAttr");
		_ds.Display(sIcon, "sIcon");
	}

	long _lUid;

	long _lPid;

	int _iGuardLevel;

	long _lEndTime;

	string _sAttr = "";

	string _sIcon = "";
}

}
