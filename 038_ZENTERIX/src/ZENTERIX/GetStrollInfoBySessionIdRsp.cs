/*
 * Holds stroll details for a session as a Jce struct. WriteTo emits the ten properties under tags
 * 0 to 9, ReadFrom fills them back from the same tags, and Display prints them in that order under
 * their property names. Numbers and strings are backed by private fields, and the strings start as
 * empty strings. The two StrollItem properties are auto-properties that stay null until they are
 * set or read. Peers match fields by tag number, so WriteTo and ReadFrom must keep the same
 * numbers.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// getStrollInfoBySessionId 返回
/// 小蜜蜂详情请求返回
/// </summary>
public sealed class GetStrollInfoBySessionIdRsp : Wup.Jce.JceStruct
{
	/// <summary>
	/// 返回描述，错误时为"系统错误"
	/// </summary>
	public string sMessage
	{
		get
		{
			return _sMessage;
		}
		set
		{
			_sMessage = value;
		}
	}

	/// <summary>
	/// 主播id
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
	/// 直播回话ID
	/// </summary>
	public long lLiveId
	{
		get
		{
			return _lLiveId;
		}
		set
		{
			_lLiveId = value;
		}
	}

	/// <summary>
	/// 用户session
	/// </summary>
	public string sSessionId
	{
		get
		{
			return _sSessionId;
		}
		set
		{
			_sSessionId = value;
		}
	}

	/// <summary>
	/// 直播流标志
	/// </summary>
	public string sBroadcastGroup
	{
		get
		{
			return _sBroadcastGroup;
		}
		set
		{
			_sBroadcastGroup = value;
		}
	}

	/// <summary>
	/// 小蜜蜂活动的状态  0不在直播时段内，1在直播时段内 2已结束
	/// </summary>
	public int iStatus
	{
		get
		{
			return _iStatus;
		}
		set
		{
			// No range check is made, so values outside the documented 0, 1 and 2 are stored and
			// sent as given.
			_iStatus = value;
		}
	}

	/// <summary>
	/// 开始时间时间戳，精确到毫秒(ms)
	/// </summary>
	public long lBeginTime
	{
		// Milliseconds: one second after the epoch is stored as 1000, not 1.
		get
		{
			return _lBeginTime;
		}
		set
		{
			_lBeginTime = value;
		}
	}

	/// <summary>
	/// 结束时间时间戳，精确到毫秒(ms)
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
	/// 区域推荐信息
	/// </summary>
	public StrollItem tItemHome
	{
		get;
		set;
	}

	/// <summary>
	/// 最新带货信息
	/// </summary>
	public StrollItem tItemLatest
	{
		get;
		set;
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		// Only the string writes pass the extra true argument; numeric and struct writes use the
		// two-argument form.
		_os.Write(sMessage, 0, true);
		_os.Write(lPid, 1);
		_os.Write(lLiveId, 2);
		_os.Write(sSessionId, 3, true);
		_os.Write(sBroadcastGroup, 4, true);
		_os.Write(iStatus, 5);
		_os.Write(lBeginTime, 6);
		_os.Write(lEndTime, 7);
		_os.Write(tItemHome, 8);
		_os.Write(tItemLatest, 9);
	}

	/// <summary>
	/// Each field is read with the required flag false and its current value as the default, so a
	/// tag missing from the stream leaves that property unchanged; on a fresh object, a stream
	/// without tag 5 leaves iStatus at 0.
	/// </summary>
	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		sMessage = _is.Read(sMessage, 0, false);
		lPid = _is.Read(lPid, 1, false);
		lLiveId = _is.Read(lLiveId, 2, false);
		sSessionId = _is.Read(sSessionId, 3, false);
		sBroadcastGroup = _is.Read(sBroadcastGroup, 4, false);
		iStatus = _is.Read(iStatus, 5, false);
		lBeginTime = _is.Read(lBeginTime, 6, false);
		lEndTime = _is.Read(lEndTime, 7, false);
		tItemHome = (StrollItem) _is.Read(tItemHome, 8, false);
		tItemLatest = (StrollItem) _is.Read(tItemLatest, 9, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(sMessage, "sMessage");
		_ds.Display(lPid, "lPid");
		_ds.Display(lLiveId, "lLiveId");
		_ds.Display(sSessionId, "sSessionId");
		_ds.Display(sBroadcastGroup, "sBroadcastGroup");
		_ds.Display(iStatus, "iStatus");
		_ds.Display(lBeginTime, "lBeginTime");
		_ds.Display(lEndTime, "lEndTime");
		_ds.Display(tItemHome, "tItemHome");
		_ds.Display(tItemLatest, "tItemLatest");
	}

	string _sMessage = "";

	long _lPid;

	long _lLiveId;

	string _sSessionId = "";

	string _sBroadcastGroup = "";

	int _iStatus;

	long _lBeginTime;

	long _lEndTime;
}

}
