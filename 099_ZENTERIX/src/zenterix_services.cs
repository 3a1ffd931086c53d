/*
 * Defines Jce-serialized request and response messages for attendee counts, contribution scores,
 * dynamic configuration and guild lookups. Every struct follows the same pattern: WriteTo emits
 * each property under a fixed numeric tag, ReadFrom reads the same tags back in ascending order,
 * and Display prints the fields in that order. Requests mostly carry a UserId alongside lookup
 * keys, while responses return scalars, status codes or maps. The tag numbers are the wire
 * contract, so both sides of a call must agree on them.
 */
using System.Text;
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// Single-field notice: tag 0 holds the count, which keeps its prior value if the tag is
	/// missing on read.
	/// </summary>
	public sealed class AttendeeCountNotice : Wup.Jce.JceStruct
	{
		private int _iAttendeeCount;
		public int iAttendeeCount
		{
			get { return _iAttendeeCount; }
			set { _iAttendeeCount = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iAttendeeCount, 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iAttendeeCount = _is.Read(iAttendeeCount, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iAttendeeCount, "iAttendeeCount");
		}
	}

	/// <summary>
	/// 贡献值相关接口
	/// </summary>
	public sealed class ContributionPresenterReq : Wup.Jce.JceStruct
	{
		public UserId tUserId { get; set; }
		private long _lPid;
		public long lPid
		{
			get { return _lPid; }
			set { _lPid = value; }
		}
		private long _lTid;
		public long lTid
		{
			get { return _lTid; }
			set { _lTid = value; }
		}
		private long _lSid;
		public long lSid
		{
			get { return _lSid; }
			set { _lSid = value; }
		}
		/// <summary>
		/// Tags 0 through 3 go out as the user id, then lPid, lTid and lSid. ReadFrom must mirror
		/// this numbering, or values will land in the wrong properties.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tUserId, 0);
			_os.Write(lPid, 1);
			_os.Write(lTid, 2);
			_os.Write(lSid, 3);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// The object overload of Read returns object, so the result is cast back to UserId.
			// The current property value is the fallback when tag 0 is absent.
			tUserId = (UserId) _is.Read(tUserId, 0, false);
			lPid = _is.Read(lPid, 1, false);
			lTid = _is.Read(lTid, 2, false);
			lSid = _is.Read(lSid, 3, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tUserId, "tUserId");
			_ds.Display(lPid, "lPid");
			_ds.Display(lTid, "lTid");
			_ds.Display(lSid, "lSid");
		}
	}

	/// <summary>
	/// Holds a uid, a score and a noble level under tags 0 to 2. The score is a long while the
	/// level is an int, so the peer's types per tag must match.
	/// </summary>
	public sealed class ContributionPresenterRsp : Wup.Jce.JceStruct
	{
		private long _lUid;
		public long lUid
		{
			get { return _lUid; }
			set { _lUid = value; }
		}
		private long _lScore;
		public long lScore
		{
			get { return _lScore; }
			set { _lScore = value; }
		}
		private int _iNobleLevel;
		public int iNobleLevel
		{
			get { return _iNobleLevel; }
			set { _iNobleLevel = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(lScore, 1);
			_os.Write(iNobleLevel, 2);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, false);
			lScore = _is.Read(lScore, 1, false);
			iNobleLevel = _is.Read(iNobleLevel, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(lScore, "lScore");
			_ds.Display(iNobleLevel, "iNobleLevel");
		}
	}

	/// <summary>
	/// Carries a user id at tag 0 and a string-to-string parameter map at tag 1, each written as a
	/// single value by the Jce stream.
	/// </summary>
	public sealed class GetDynamicConfigReq : Wup.Jce.JceStruct
	{
		/// <summary>
		/// user id
		/// </summary>
		public UserId tId { get; set; }
		/// <summary>
		/// 请求参数
		/// </summary>
		public Dictionary<string, string> mpParams { get; set; }
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(mpParams, 1);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			tId = (UserId) _is.Read(tId, 0, false);
			// As with the UserId read, the map comes back as object and is cast to the concrete
			// Dictionary type expected here.
			mpParams = (Dictionary<string, string>) _is.Read(mpParams, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(mpParams, "mpParams");
		}
	}

	public sealed class GetDynamicConfigRsp : Wup.Jce.JceStruct
	{
		/// <summary>
		/// 返回结果
		/// </summary>
		public Dictionary<string, string> mpConfig { get; set; }
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(mpConfig, 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			mpConfig = (Dictionary<string, string>) _is.Read(mpConfig, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(mpConfig, "mpConfig");
		}
	}

	/// <summary>
	/// 战队相关接口
	/// </summary>
	public sealed class GetGuildBaseReq : Wup.Jce.JceStruct
	{
		public UserId tId { get; set; }
		private long _lGuildId;
		public long lGuildId
		{
			get { return _lGuildId; }
			set { _lGuildId = value; }
		}
		/// <summary>
		/// tId is tag 0 and lGuildId is tag 1, matching the order in which ReadFrom consumes them.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(lGuildId, 1);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			tId = (UserId) _is.Read(tId, 0, false);
			lGuildId = _is.Read(lGuildId, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(lGuildId, "lGuildId");
		}
	}

	/// <summary>
	/// Holds a status code, a message and guild info. sMsg starts non-null, so writing an unset
	/// message still emits a string value at tag 1.
	/// </summary>
	public sealed class GetGuildBaseRsp : Wup.Jce.JceStruct
	{
		private int _iCode;
		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}
		private string _sMsg = "";
		public string sMsg
		{
			get { return _sMsg; }
			set { _sMsg = value; }
		}
		public GuildBaseInfo tInfo { get; set; }
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iCode, 0);
			_os.Write(sMsg, 1, false);
			_os.Write(tInfo, 2);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iCode = _is.Read(iCode, 0, false);
			sMsg = _is.Read(sMsg, 1, false);
			// The guild info is read through the object overload and cast back; a missing tag 2
			// leaves tInfo as it was.
			tInfo = (GuildBaseInfo) _is.Read(tInfo, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iCode, "iCode");
			_ds.Display(sMsg, "sMsg");
			_ds.Display(tInfo, "tInfo");
		}
	}

	/// <summary>
	/// Unlike the other requests here, the id list takes tag 0 and the UserId takes tag 1, so
	/// swapping them would break the wire format.
	/// </summary>
	public sealed class GetGuildIdReq : Wup.Jce.JceStruct
	{
		public List<long> vPids { get; set; }
		public UserId tId { get; set; }
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(vPids, 0);
			_os.Write(tId, 1);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			vPids = (List<long>) _is.Read(vPids, 0, false);
			tId = (UserId) _is.Read(tId, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(vPids, "vPids");
			_ds.Display(tId, "tId");
		}
	}

	public sealed class GetGuildIdRsp : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Maps one long to another per entry and is serialized whole under tag 0; on read, the
		/// cast restores the Dictionary&lt;long, long&gt; type.
		/// </summary>
		public Dictionary<long, long> mPid2GuildIds { get; set; }
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(mPid2GuildIds, 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			mPid2GuildIds = (Dictionary<long, long>) _is.Read(mPid2GuildIds, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(mPid2GuildIds, "mPid2GuildIds");
		}
	}
}
