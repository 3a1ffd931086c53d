/*
 * Defines request and response messages that convert to and from the Jce tagged binary format
 * through the Wup.Jce stream classes. Every class derives from JceStruct and overrides three
 * methods. WriteTo emits each field under a fixed numeric tag, ReadFrom pulls the same tags back
 * in the same order, and Display appends a labelled dump to a StringBuilder. The tag numbers are
 * the wire contract, so WriteTo and ReadFrom of a class must keep them identical to each other and
 * to whatever peer decodes the bytes. Many responses share one layout: a result code at tag 0, a
 * message at tag 1 and a payload struct at tag 2.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// Request keyed by a UserId struct and a channel id, followed by a date value, a page number,
	/// a page size and a nick string. Scalar fields start at 0 and nick starts empty, while tUserId
	/// stays null until it is assigned or decoded.
	/// </summary>
	public sealed class GetChannelGoldbeanDetailReq : JceStruct
	{
		public UserId tUserId { get; set; }
		private long _lChannelId = (long)0;
		public long lChannelId
		{
			get { return _lChannelId; }
			set { _lChannelId = value; }
		}
		private int _iDateTime = (int)0;
		public int iDateTime
		{
			get { return _iDateTime; }
			set { _iDateTime = value; }
		}
		private int _iPage = (int)0;
		public int iPage
		{
			get { return _iPage; }
			set { _iPage = value; }
		}
		private int _iPageSize = (int)0;
		public int iPageSize
		{
			get { return _iPageSize; }
			set { _iPageSize = value; }
		}
		private string _nick = "";
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}

		/// <summary>
		/// Writes the six fields under tags 0 to 5 in declaration order. The string write is the
		/// only one that passes the extra true argument, and every string field in these classes
		/// receives that same argument.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(this.lChannelId, 1);
			_os.Write(this.iDateTime, 2);
			_os.Write(this.iPage, 3);
			_os.Write(this.iPageSize, 4);
			_os.Write(this.nick, 5, true);
		}
		/// <summary>
		/// Reads tags 0 to 5 back into the properties, passing each Read call the property's
		/// current value and false for the required flag. The returned object is cast to the
		/// property type, so each tag here must carry the same type that WriteTo put under it.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
			this.lChannelId = (long)_is.Read(this.lChannelId, 1, false);
			this.iDateTime = (int)_is.Read(this.iDateTime, 2, false);
			this.iPage = (int)_is.Read(this.iPage, 3, false);
			this.iPageSize = (int)_is.Read(this.iPageSize, 4, false);
			this.nick = (string)_is.Read(this.nick, 5, false);
		}
		/// <summary>
		/// Appends each field at nesting level _level, labelled with its property name and in tag
		/// order; nested structs such as tUserId go through the same displayer.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.lChannelId, "lChannelId");
			_ds.Display(this.iDateTime, "iDateTime");
			_ds.Display(this.iPage, "iPage");
			_ds.Display(this.iPageSize, "iPageSize");
			_ds.Display(this.nick, "nick");
		}
	}
	/// <summary>
	/// Response in the shared code, message and payload layout: iCode at tag 0, sMessage at tag 1,
	/// and a TChannelIncomeInfo struct at tag 2 that stays null until assigned or decoded.
	/// </summary>
	public sealed class GetChannelGoldbeanIncomeRsp : JceStruct
	{
		private int _iCode = (int)0;
		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}
		private string _sMessage = "";
		public string sMessage
		{
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		public TChannelIncomeInfo tChannelIncomeInfo { get; set; }

		/// <summary>
		/// The three writes follow tag order 0, 1, 2. Renumbering any tag would make bytes from the
		/// other side land in the wrong property.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCode, 0);
			_os.Write(this.sMessage, 1, true);
			_os.Write(this.tChannelIncomeInfo, 2);
		}
		/// <summary>
		/// Because every tag is read with the required flag set to false, a buffer that lacks one
		/// of these tags is not treated as an error for that field.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iCode = (int)_is.Read(this.iCode, 0, false);
			this.sMessage = (string)_is.Read(this.sMessage, 1, false);
			this.tChannelIncomeInfo = (TChannelIncomeInfo)_is.Read(this.tChannelIncomeInfo, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.tChannelIncomeInfo, "tChannelIncomeInfo");
		}
	}
	/// <summary>
	/// Same three-tag layout as the income response, with a TChannelGuardInfo payload at tag 2.
	/// </summary>
	public sealed class GetChannelGuardDetailRsp : JceStruct
	{
		private int _iCode = (int)0;
		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}
		private string _sMessage = "";
		public string sMessage
		{
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		public TChannelGuardInfo tChannelGuardInfo { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCode, 0);
			_os.Write(this.sMessage, 1, true);
			_os.Write(this.tChannelGuardInfo, 2);
		}
		/// <summary>
		/// The cast at tag 2 expects a TChannelGuardInfo, so a peer that sends a different struct
		/// type under that tag makes the cast throw.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iCode = (int)_is.Read(this.iCode, 0, false);
			this.sMessage = (string)_is.Read(this.sMessage, 1, false);
			this.tChannelGuardInfo = (TChannelGuardInfo)_is.Read(this.tChannelGuardInfo, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.tChannelGuardInfo, "tChannelGuardInfo");
		}
	}
	/// <summary>
	/// Paged request carrying a UserId struct and a channel id, then the page number at tag 2 and
	/// the page size at tag 3; both paging values default to 0.
	/// </summary>
	public sealed class GetChannelLiveDataReq : JceStruct
	{
		public UserId tUserId { get; set; }
		private long _lChannelId = (long)0;
		public long lChannelId
		{
			get { return _lChannelId; }
			set { _lChannelId = value; }
		}
		private int _iPage = (int)0;
		public int iPage
		{
			get { return _iPage; }
			set { _iPage = value; }
		}
		private int _iPageSize = (int)0;
		public int iPageSize
		{
			get { return _iPageSize; }
			set { _iPageSize = value; }
		}

		/// <summary>
		/// Unlike the gold bean request, this one has no date or nick field, so its tags stop at 3.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(this.lChannelId, 1);
			_os.Write(this.iPage, 2);
			_os.Write(this.iPageSize, 3);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
			this.lChannelId = (long)_is.Read(this.lChannelId, 1, false);
			this.iPage = (int)_is.Read(this.iPage, 2, false);
			this.iPageSize = (int)_is.Read(this.iPageSize, 3, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.lChannelId, "lChannelId");
			_ds.Display(this.iPage, "iPage");
			_ds.Display(this.iPageSize, "iPageSize");
		}
	}
	/// <summary>
	/// Response in the code, message and payload layout, with the payload named tData and typed
	/// TChannelLiveData.
	/// </summary>
	public sealed class GetChannelLiveDataRsp : JceStruct
	{
		private int _iCode = (int)0;
		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}
		private string _sMessage = "";
		public string sMessage
		{
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		public TChannelLiveData tData { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCode, 0);
			_os.Write(this.sMessage, 1, true);
			_os.Write(this.tData, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iCode = (int)_is.Read(this.iCode, 0, false);
			this.sMessage = (string)_is.Read(this.sMessage, 1, false);
			this.tData = (TChannelLiveData)_is.Read(this.tData, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.tData, "tData");
		}
	}
	/// <summary>
	/// Code, message and a TChannelNobleInfo payload at tags 0, 1 and 2; only the payload type
	/// differs from the other channel detail responses.
	/// </summary>
	public sealed class GetChannelNobleDetailRsp : JceStruct
	{
		private int _iCode = (int)0;
		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}
		private string _sMessage = "";
		public string sMessage
		{
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		public TChannelNobleInfo tChannelNobleInfo { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCode, 0);
			_os.Write(this.sMessage, 1, true);
			_os.Write(this.tChannelNobleInfo, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iCode = (int)_is.Read(this.iCode, 0, false);
			this.sMessage = (string)_is.Read(this.sMessage, 1, false);
			this.tChannelNobleInfo = (TChannelNobleInfo)_is.Read(this.tChannelNobleInfo, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.tChannelNobleInfo, "tChannelNobleInfo");
		}
	}
	/// <summary>
	/// Code and message at tags 0 and 1, with a TChannelProfileIncomeInfo payload at tag 2 that
	/// stays null until assigned or decoded.
	/// </summary>
	public sealed class GetChannelProfileIncomeDetailRsp : JceStruct
	{
		private int _iCode = (int)0;
		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}
		private string _sMessage = "";
		public string sMessage
		{
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		public TChannelProfileIncomeInfo tChannelProfileIncomeInfo { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCode, 0);
			_os.Write(this.sMessage, 1, true);
			_os.Write(this.tChannelProfileIncomeInfo, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iCode = (int)_is.Read(this.iCode, 0, false);
			this.sMessage = (string)_is.Read(this.sMessage, 1, false);
			this.tChannelProfileIncomeInfo = (TChannelProfileIncomeInfo)_is.Read(this.tChannelProfileIncomeInfo, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.tChannelProfileIncomeInfo, "tChannelProfileIncomeInfo");
		}
	}
	/// <summary>
	/// Two-field request: the caller's UserId at tag 0 and a numeric lUid at tag 1, which defaults
	/// to 0.
	/// </summary>
	public sealed class GetGuildListReq : JceStruct
	{
		public UserId tUserId { get; set; }
		private long _lUid = (long)0;
		public long lUid
		{
			get { return _lUid; }
			set { _lUid = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(this.lUid, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
			this.lUid = (long)_is.Read(this.lUid, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.lUid, "lUid");
		}
	}
	/// <summary>
	/// Response without code or message fields. Its only tag, 0, carries a list of GuildInfo
	/// structs, and the list is null on a new instance.
	/// </summary>
	public sealed class GetGuildListRsp : JceStruct
	{
		public List<GuildInfo> vGuildInfo { get; set; }

		/// <summary>
		/// The whole list goes to the stream in one Write call, so the encoding of individual
		/// elements happens inside the stream's list handling.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.vGuildInfo, 0);
		}
		/// <summary>
		/// The current list, which may be null, is passed to Read, and the result is cast back to
		/// List&lt;GuildInfo&gt;.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.vGuildInfo = (List<GuildInfo>)_is.Read(this.vGuildInfo, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.vGuildInfo, "vGuildInfo");
		}
	}
	/// <summary>
	/// Paged query on a guild. It carries the tId struct, a guild id and a second uid, lMatchUid,
	/// at tags 0 to 2. The page size iSize, page number iPage and the bDesc flag follow at tags 3
	/// to 5.
	/// </summary>
	public sealed class GetGuildVipsReq : JceStruct
	{
		public UserId tId { get; set; }
		private long _lGuildId = (long)0;
		public long lGuildId
		{
			get { return _lGuildId; }
			set { _lGuildId = value; }
		}
		private long _lMatchUid = (long)0;
		public long lMatchUid
		{
			get { return _lMatchUid; }
			set { _lMatchUid = value; }
		}
		private int _iSize = (int)0;
		public int iSize
		{
			get { return _iSize; }
			set { _iSize = value; }
		}
		private int _iPage = (int)0;
		public int iPage
		{
			get { return _iPage; }
			set { _iPage = value; }
		}
		/// <summary>
		/// bDesc is the only field in these classes that starts as true, so a new request writes
		/// true at tag 5 unless the caller sets it to false.
		/// </summary>
		private bool _bDesc = true;
		public bool bDesc
		{
			get { return _bDesc; }
			set { _bDesc = value; }
		}

		/// <summary>
		/// The size is written at tag 3 and the page at tag 4, which is the reverse of the channel
		/// requests, where the page comes before the page size.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lGuildId, 1);
			_os.Write(this.lMatchUid, 2);
			_os.Write(this.iSize, 3);
			_os.Write(this.iPage, 4);
			_os.Write(this.bDesc, 5);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this.lGuildId = (long)_is.Read(this.lGuildId, 1, false);
			this.lMatchUid = (long)_is.Read(this.lMatchUid, 2, false);
			this.iSize = (int)_is.Read(this.iSize, 3, false);
			this.iPage = (int)_is.Read(this.iPage, 4, false);
			this.bDesc = (bool)_is.Read(this.bDesc, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.lGuildId, "lGuildId");
			_ds.Display(this.lMatchUid, "lMatchUid");
			_ds.Display(this.iSize, "iSize");
			_ds.Display(this.iPage, "iPage");
			_ds.Display(this.bDesc, "bDesc");
		}
	}
	/// <summary>
	/// Reply carrying iSize and iPage at tags 0 and 1 and a GuildVipInfo list at tag 2. A total
	/// count iTotalVip follows at tag 3 and a GuildVipCfg struct at tag 4; there are no code or
	/// message fields.
	/// </summary>
	public sealed class GetGuildVipsRsp : JceStruct
	{
		private int _iSize = (int)0;
		public int iSize
		{
			get { return _iSize; }
			set { _iSize = value; }
		}
		private int _iPage = (int)0;
		public int iPage
		{
			get { return _iPage; }
			set { _iPage = value; }
		}
		public List<GuildVipInfo> vInfos { get; set; }
		/// <summary>
		/// iTotalVip is a separate field from vInfos, so it holds whatever the sender wrote and is
		/// not computed from the list length here.
		/// </summary>
		private int _iTotalVip = (int)0;
		public int iTotalVip
		{
			get { return _iTotalVip; }
			set { _iTotalVip = value; }
		}
		public GuildVipCfg tCfg { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iSize, 0);
			_os.Write(this.iPage, 1);
			_os.Write(this.vInfos, 2);
			_os.Write(this.iTotalVip, 3);
			_os.Write(this.tCfg, 4);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iSize = (int)_is.Read(this.iSize, 0, false);
			this.iPage = (int)_is.Read(this.iPage, 1, false);
			this.vInfos = (List<GuildVipInfo>)_is.Read(this.vInfos, 2, false);
			this.iTotalVip = (int)_is.Read(this.iTotalVip, 3, false);
			this.tCfg = (GuildVipCfg)_is.Read(this.tCfg, 4, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iSize, "iSize");
			_ds.Display(this.iPage, "iPage");
			_ds.Display(this.vInfos, "vInfos");
			_ds.Display(this.iTotalVip, "iTotalVip");
			_ds.Display(this.tCfg, "tCfg");
		}
	}
	/// <summary>
	/// Request holding a UserId struct, a guild id and a long timestamp at tags 0 to 2; both
	/// numeric fields default to 0.
	/// </summary>
	public sealed class GetInvitationCountReq : JceStruct
	{
		public UserId tUserId { get; set; }
		private long _lGuildId = (long)0;
		public long lGuildId
		{
			get { return _lGuildId; }
			set { _lGuildId = value; }
		}
		private long _lTimeStamp = (long)0;
		public long lTimeStamp
		{
			get { return _lTimeStamp; }
			set { _lTimeStamp = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(this.lGuildId, 1);
			_os.Write(this.lTimeStamp, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
			this.lGuildId = (long)_is.Read(this.lGuildId, 1, false);
			this.lTimeStamp = (long)_is.Read(this.lTimeStamp, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.lGuildId, "lGuildId");
			_ds.Display(this.lTimeStamp, "lTimeStamp");
		}
	}
	/// <summary>
	/// Response of three numbers: the guild id at tag 0, iInviteLimit at tag 1 and iInviteCount at
	/// tag 2. Nothing here relates the count to the limit, so any comparison is left to the caller.
	/// </summary>
	public sealed class GetInvitationCountRsp : JceStruct
	{
		private long _lGuildId = (long)0;
		public long lGuildId
		{
			get { return _lGuildId; }
			set { _lGuildId = value; }
		}
		private int _iInviteLimit = (int)0;
		public int iInviteLimit
		{
			get { return _iInviteLimit; }
			set { _iInviteLimit = value; }
		}
		private int _iInviteCount = (int)0;
		public int iInviteCount
		{
			get { return _iInviteCount; }
			set { _iInviteCount = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lGuildId, 0);
			_os.Write(this.iInviteLimit, 1);
			_os.Write(this.iInviteCount, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.lGuildId = (long)_is.Read(this.lGuildId, 0, false);
			this.iInviteLimit = (int)_is.Read(this.iInviteLimit, 1, false);
			this.iInviteCount = (int)_is.Read(this.iInviteCount, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lGuildId, "lGuildId");
			_ds.Display(this.iInviteLimit, "iInviteLimit");
			_ds.Display(this.iInviteCount, "iInviteCount");
		}
	}
	/// <summary>
	/// Uses the same first two tags as the count request, a UserId struct and then a guild id, but
	/// has no timestamp.
	/// </summary>
	public sealed class GetInvitationListReq : JceStruct
	{
		public UserId tUserId { get; set; }
		private long _lGuildId = (long)0;
		public long lGuildId
		{
			get { return _lGuildId; }
			set { _lGuildId = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(this.lGuildId, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
			this.lGuildId = (long)_is.Read(this.lGuildId, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.lGuildId, "lGuildId");
		}
	}
	/// <summary>
	/// Guild id at tag 0 and a list of InvitationInfo at tag 1; the list is null on a new instance.
	/// </summary>
	public sealed class GetInvitationListRsp : JceStruct
	{
		private long _lGuildId = (long)0;
		public long lGuildId
		{
			get { return _lGuildId; }
			set { _lGuildId = value; }
		}
		public List<InvitationInfo> vList { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lGuildId, 0);
			_os.Write(this.vList, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.lGuildId = (long)_is.Read(this.lGuildId, 0, false);
			this.vList = (List<InvitationInfo>)_is.Read(this.vList, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lGuildId, "lGuildId");
			_ds.Display(this.vList, "vList");
		}
	}
	/// <summary>
	/// The smallest message here: a single UserId struct at tag 0.
	/// </summary>
	public sealed class GetLastEmailReq : JceStruct
	{
		public UserId tUserId { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
		}
	}
	/// <summary>
	/// Code and message at tags 0 and 1, then a second string, sEmail, at tag 2 instead of a
	/// payload struct; both strings start empty.
	/// </summary>
	public sealed class GetLastEmailRsp : JceStruct
	{
		private int _iCode = (int)0;
		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}
		private string _sMessage = "";
		public string sMessage
		{
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		private string _sEmail = "";
		public string sEmail
		{
			get { return _sEmail; }
			set { _sEmail = value; }
		}

		/// <summary>
		/// Both string writes pass the extra true argument, like every other string field in these
		/// classes.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCode, 0);
			_os.Write(this.sMessage, 1, true);
			_os.Write(this.sEmail, 2, true);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iCode = (int)_is.Read(this.iCode, 0, false);
			this.sMessage = (string)_is.Read(this.sMessage, 1, false);
			this.sEmail = (string)_is.Read(this.sEmail, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.sEmail, "sEmail");
		}
	}
	/// <summary>
	/// Identifies a profile within a channel: a UserId struct at tag 0, the channel id at tag 1 and
	/// the profile's uid at tag 2.
	/// </summary>
	public sealed class GetProfileDetailReq : JceStruct
	{
		public UserId tUserId { get; set; }
		private long _lChannelId = (long)0;
		public long lChannelId
		{
			get { return _lChannelId; }
			set { _lChannelId = value; }
		}
		private long _lProfileUid = (long)0;
		public long lProfileUid
		{
			get { return _lProfileUid; }
			set { _lProfileUid = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(this.lChannelId, 1);
			_os.Write(this.lProfileUid, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
			this.lChannelId = (long)_is.Read(this.lChannelId, 1, false);
			this.lProfileUid = (long)_is.Read(this.lProfileUid, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.lChannelId, "lChannelId");
			_ds.Display(this.lProfileUid, "lProfileUid");
		}
	}
	/// <summary>
	/// Code and message at tags 0 and 1, with a TProfileDetailInfo payload named tData at tag 2.
	/// </summary>
	public sealed class GetProfileDetailRsp : JceStruct
	{
		private int _iCode = (int)0;
		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}
		private string _sMessage = "";
		public string sMessage
		{
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		public TProfileDetailInfo tData { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCode, 0);
			_os.Write(this.sMessage, 1, true);
			_os.Write(this.tData, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iCode = (int)_is.Read(this.iCode, 0, false);
			this.sMessage = (string)_is.Read(this.sMessage, 1, false);
			this.tData = (TProfileDetailInfo)_is.Read(this.tData, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.tData, "tData");
		}
	}
	/// <summary>
	/// Code and message at tags 0 and 1, with a TProfileIncomeInfo payload at tag 2 that stays null
	/// until assigned or decoded.
	/// </summary>
	public sealed class GetProfileIncomeDetailRsp : JceStruct
	{
		private int _iCode = (int)0;
		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}
		private string _sMessage = "";
		public string sMessage
		{
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		public TProfileIncomeInfo tProfileIncomeInfo { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCode, 0);
			_os.Write(this.sMessage, 1, true);
			_os.Write(this.tProfileIncomeInfo, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iCode = (int)_is.Read(this.iCode, 0, false);
			this.sMessage = (string)_is.Read(this.sMessage, 1, false);
			this.tProfileIncomeInfo = (TProfileIncomeInfo)_is.Read(this.tProfileIncomeInfo, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.tProfileIncomeInfo, "tProfileIncomeInfo");
		}
	}
	/// <summary>
	/// Takes the layout of GetProfileDetailReq for tags 0 to 2, field for field, and adds iDayType
	/// at tag 3.
	/// </summary>
	public sealed class GetProfileLiveTimeDetailReq : JceStruct
	{
		public UserId tUserId { get; set; }
		private long _lChannelId = (long)0;
		public long lChannelId
		{
			get { return _lChannelId; }
			set { _lChannelId = value; }
		}
		private long _lProfileUid = (long)0;
		public long lProfileUid
		{
			get { return _lProfileUid; }
			set { _lProfileUid = value; }
		}
		/// <summary>
		/// iDayType is an int sent as it is, with a default of 0. Nothing in this class checks its
		/// range.
		/// </summary>
		private int _iDayType = (int)0;
		public int iDayType
		{
			get { return _iDayType; }
			set { _iDayType = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(this.lChannelId, 1);
			_os.Write(this.lProfileUid, 2);
			_os.Write(this.iDayType, 3);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
			this.lChannelId = (long)_is.Read(this.lChannelId, 1, false);
			this.lProfileUid = (long)_is.Read(this.lProfileUid, 2, false);
			this.iDayType = (int)_is.Read(this.iDayType, 3, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.lChannelId, "lChannelId");
			_ds.Display(this.lProfileUid, "lProfileUid");
			_ds.Display(this.iDayType, "iDayType");
		}
	}
	/// <summary>
	/// Code and message at tags 0 and 1, with a TProfileLiveTimeDetailData payload named tData at
	/// tag 2.
	/// </summary>
	public sealed class GetProfileLiveTimeDetailRsp : JceStruct
	{
		private int _iCode = (int)0;
		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}
		private string _sMessage = "";
		public string sMessage
		{
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		public TProfileLiveTimeDetailData tData { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCode, 0);
			_os.Write(this.sMessage, 1, true);
			_os.Write(this.tData, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.iCode = (int)_is.Read(this.iCode, 0, false);
			this.sMessage = (string)_is.Read(this.sMessage, 1, false);
			this.tData = (TProfileLiveTimeDetailData)_is.Read(this.tData, 2, false);
		}
		/// <summary>
		/// Display order mirrors tag order, so a dump lists the code first, then the message, then
		/// the nested payload at a deeper level.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iCode, "iCode");
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.tData, "tData");
		}
	}
}
