/*
 * Defines message structs for the tag-based Jce binary encoding: card item counts, a user card
 * package request and response, a user level request and response, a noble record, and a user
 * property update. Each struct writes its fields in WriteTo under fixed numeric tags, restores
 * them in ReadFrom from the same tags, and appends a named, indented text dump in Display. The tag
 * numbers, not the property names, must match between WriteTo, ReadFrom and whatever decodes the
 * bytes, so renumbering a field or changing its integer width changes the encoded message.
 */
using System.Collections.Generic;
using ZENTERIX;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// One entry of a card package: an item type under tag 0 and a 64-bit count under tag 1, both
	/// starting at zero.
	/// </summary>
	public sealed class CardItemCountInfo : JceStruct
	{
		public int iItemType
		{
			get
			{
				return this._iItemType;
			}
			set
			{
				this._iItemType = value;
			}
		}

		public long iItemCount
		{
			get
			{
				return this._iItemCount;
			}
			set
			{
				this._iItemCount = value;
			}
		}

		/// <summary>
		/// Writes iItemType as tag 0 and iItemCount as tag 1; ReadFrom uses the same tags so that
		/// the values round-trip.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iItemType, 0);
			_os.Write(this.iItemCount, 1);
		}

		/// <summary>
		/// Each Read gets the current value as its default and false as the required flag, so a tag
		/// missing from the input leaves the field as it was; a fresh instance keeps 0 for both
		/// fields.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iItemType = _is.Read(this.iItemType, 0, false);
			this.iItemCount = _is.Read(this.iItemCount, 1, false);
		}

		/// <summary>
		/// JceDisplayer appends each value under its property name at indentation _level, in tag
		/// order.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iItemType, "iItemType");
			jceDisplayer.Display(this.iItemCount, "iItemCount");
		}

		private int _iItemType = 0;
		private long _iItemCount = 0L;
	}
}
namespace ZENTERIX
{
	/// <summary>
	/// Request with the user id under tag 0 and two integers, eTempleteType and eSource, under tags
	/// 1 and 2; tId has no initializer, so a new request holds null until it is set.
	/// </summary>
	public sealed class GetUserCardPackageReq : JceStruct
	{
		public UserId tId { get; set; }

		public int eTempleteType { get; set; }

		public int eSource { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.eTempleteType, 1);
			_os.Write(this.eSource, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Read<UserId> receives the current tId as its template, and the as-cast yields null
			// instead of throwing when the returned object is not a UserId.
			this.tId = (_is.Read<UserId>(this.tId, 0, false) as UserId);
			this.eTempleteType = _is.Read(this.eTempleteType, 1, false);
			this.eSource = _is.Read(this.eSource, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.eTempleteType, "eTempleteType");
			jceDisplayer.Display(this.eSource, "eSource");
		}
	}
}
namespace ZENTERIX
{
	/// <summary>
	/// Response that carries the list of CardItemCountInfo under tag 0; the list stays null until
	/// it is set or read.
	/// </summary>
	public sealed class GetUserCardPackageResp : JceStruct
	{
		public List<CardItemCountInfo> vUserCardItemCountLists { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// The cast to object selects the object overload of Write for the list.
			_os.Write((object)this.vUserCardItemCountLists, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vUserCardItemCountLists = (_is.Read<List<CardItemCountInfo>>(this.vUserCardItemCountLists, 0, false) as List<CardItemCountInfo>);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			// The displayer is built inline because there is only one field to show.
			new JceDisplayer(_os, _level).Display(this.vUserCardItemCountLists, "vUserCardItemCountLists");
		}
	}
}
namespace ZENTERIX
{
	/// <summary>
	/// Request that holds only the user id, under tag 0.
	/// </summary>
	public sealed class GetUserLevelInfoReq : JceStruct
	{
		public UserId tId { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (_is.Read<UserId>(this.tId, 0, false) as UserId);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display(this.tId, "tId");
		}
	}
}
namespace ZENTERIX
{
	/// <summary>
	/// Level response: a profile under tag 0 and four 64-bit experience values under tags 1 to 4,
	/// each starting at 0 on a new instance.
	/// </summary>
	public sealed class GetUserLevelInfoRsp : JceStruct
	{
		public UserProfile tUserProfile { get; set; }

		public long lCurrLevelExp
		{
			get
			{
				return this._lCurrLevelExp;
			}
			set
			{
				this._lCurrLevelExp = value;
			}
		}

		public long lNextLevelExp
		{
			get
			{
				return this._lNextLevelExp;
			}
			set
			{
				this._lNextLevelExp = value;
			}
		}

		public long lDailyIncExp
		{
			get
			{
				return this._lDailyIncExp;
			}
			set
			{
				this._lDailyIncExp = value;
			}
		}

		public long lNext2LevelExp
		{
			get
			{
				return this._lNext2LevelExp;
			}
			set
			{
				this._lNext2LevelExp = value;
			}
		}

		/// <summary>
		/// Tag order here mirrors ReadFrom exactly; a new field needs the same new tag in WriteTo,
		/// ReadFrom and Display.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserProfile, 0);
			_os.Write(this.lCurrLevelExp, 1);
			_os.Write(this.lNextLevelExp, 2);
			_os.Write(this.lDailyIncExp, 3);
			_os.Write(this.lNext2LevelExp, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserProfile = (_is.Read<UserProfile>(this.tUserProfile, 0, false) as UserProfile);
			this.lCurrLevelExp = _is.Read(this.lCurrLevelExp, 1, false);
			this.lNextLevelExp = _is.Read(this.lNextLevelExp, 2, false);
			this.lDailyIncExp = _is.Read(this.lDailyIncExp, 3, false);
			this.lNext2LevelExp = _is.Read(this.lNext2LevelExp, 4, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tUserProfile, "tUserProfile");
			jceDisplayer.Display(this.lCurrLevelExp, "lCurrLevelExp");
			jceDisplayer.Display(this.lNextLevelExp, "lNextLevelExp");
			jceDisplayer.Display(this.lDailyIncExp, "lDailyIncExp");
			jceDisplayer.Display(this.lNext2LevelExp, "lNext2LevelExp");
		}

		/// <summary>
		/// Backing fields start at 0, and ReadFrom keeps that value for any tag missing from the
		/// input on a new instance.
		/// </summary>
		private long _lCurrLevelExp = 0L;

		private long _lNextLevelExp = 0L;

		private long _lDailyIncExp = 0L;

		private long _lNext2LevelExp = 0L;
	}
}
namespace ZENTERIX
{
	/// <summary>
	/// Flat record of 23 fields under tags 0 to 22: longs, ints, four strings, two DecorationInfo
	/// lists and a NobleLevelInfo. The strings start as empty text and the numbers as 0, while the
	/// two lists and tLevel have no initializer and start null.
	/// </summary>
	public sealed class NobleBase : JceStruct
	{
		public long lUid
		{
			get
			{
				return this._lUid;
			}
			set
			{
				this._lUid = value;
			}
		}

		public string sNickName
		{
			get
			{
				return this._sNickName;
			}
			set
			{
				this._sNickName = value;
			}
		}

		public int iLevel
		{
			get
			{
				return this._iLevel;
			}
			set
			{
				this._iLevel = value;
			}
		}

		public string sName
		{
			get
			{
				return this._sName;
			}
			set
			{
				this._sName = value;
			}
		}

		public int iPet
		{
			get
			{
				return this._iPet;
			}
			set
			{
				this._iPet = value;
			}
		}

		public long lPid
		{
			get
			{
				return this._lPid;
			}
			set
			{
				this._lPid = value;
			}
		}

		public long lTid
		{
			get
			{
				return this._lTid;
			}
			set
			{
				this._lTid = value;
			}
		}

		public long lSid
		{
			get
			{
				return this._lSid;
			}
			set
			{
				this._lSid = value;
			}
		}

		public long lStartTime
		{
			get
			{
				return this._lStartTime;
			}
			set
			{
				this._lStartTime = value;
			}
		}

		public long lEndTime
		{
			get
			{
				return this._lEndTime;
			}
			set
			{
				this._lEndTime = value;
			}
		}

		public int iLeftDay
		{
			get
			{
				return this._iLeftDay;
			}
			set
			{
				this._iLeftDay = value;
			}
		}

		public int iStatus
		{
			get
			{
				return this._iStatus;
			}
			set
			{
				this._iStatus = value;
			}
		}

		public int iOpenFlag
		{
			get
			{
				return this._iOpenFlag;
			}
			set
			{
				this._iOpenFlag = value;
			}
		}

		public int iMonths
		{
			get
			{
				return this._iMonths;
			}
			set
			{
				this._iMonths = value;
			}
		}

		public string sPNickName
		{
			get
			{
				return this._sPNickName;
			}
			set
			{
				this._sPNickName = value;
			}
		}

		public long lShortSid
		{
			get
			{
				return this._lShortSid;
			}
			set
			{
				this._lShortSid = value;
			}
		}

		public int iSourceType
		{
			get
			{
				return this._iSourceType;
			}
			set
			{
				this._iSourceType = value;
			}
		}

		/// <summary>
		/// Declared long despite its i prefix, so tag 17 goes through the long overloads of Write
		/// and Read, and its backing field is long too.
		/// </summary>
		public long iPayType
		{
			get
			{
				return this._iPayType;
			}
			set
			{
				this._iPayType = value;
			}
		}

		public string sLogoUrl
		{
			get
			{
				return this._sLogoUrl;
			}
			set
			{
				this._sLogoUrl = value;
			}
		}

		public List<DecorationInfo> vDecorationPrefix { get; set; }

		public List<DecorationInfo> vDecorationSuffix { get; set; }

		public int iScreenType
		{
			get
			{
				return this._iScreenType;
			}
			set
			{
				this._iScreenType = value;
			}
		}

		public NobleLevelInfo tLevel { get; set; }

		/// <summary>
		/// The strings go through a three-argument Write overload and the other fields through the
		/// two-argument one; the tags run from 0 to 22 with no gaps.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.sNickName, 1, false);
			_os.Write(this.iLevel, 2);
			_os.Write(this.sName, 3, false);
			_os.Write(this.iPet, 4);
			_os.Write(this.lPid, 5);
			_os.Write(this.lTid, 6);
			_os.Write(this.lSid, 7);
			_os.Write(this.lStartTime, 8);
			_os.Write(this.lEndTime, 9);
			_os.Write(this.iLeftDay, 10);
			_os.Write(this.iStatus, 11);
			_os.Write(this.iOpenFlag, 12);
			_os.Write(this.iMonths, 13);
			_os.Write(this.sPNickName, 14, false);
			_os.Write(this.lShortSid, 15);
			_os.Write(this.iSourceType, 16);
			_os.Write(this.iPayType, 17);
			_os.Write(this.sLogoUrl, 18, false);
			_os.Write((object)this.vDecorationPrefix, 19);
			_os.Write((object)this.vDecorationSuffix, 20);
			_os.Write(this.iScreenType, 21);
			_os.Write(this.tLevel, 22);
		}

		/// <summary>
		/// Reads tags 0 to 22 in the same order as WriteTo; each tag is optional, so fields missing
		/// from the input keep whatever the instance held before.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sNickName = _is.Read(this.sNickName, 1, false);
			this.iLevel = _is.Read(this.iLevel, 2, false);
			this.sName = _is.Read(this.sName, 3, false);
			this.iPet = _is.Read(this.iPet, 4, false);
			this.lPid = _is.Read(this.lPid, 5, false);
			this.lTid = _is.Read(this.lTid, 6, false);
			this.lSid = _is.Read(this.lSid, 7, false);
			this.lStartTime = _is.Read(this.lStartTime, 8, false);
			this.lEndTime = _is.Read(this.lEndTime, 9, false);
			this.iLeftDay = _is.Read(this.iLeftDay, 10, false);
			this.iStatus = _is.Read(this.iStatus, 11, false);
			this.iOpenFlag = _is.Read(this.iOpenFlag, 12, false);
			this.iMonths = _is.Read(this.iMonths, 13, false);
			this.sPNickName = _is.Read(this.sPNickName, 14, false);
			this.lShortSid = _is.Read(this.lShortSid, 15, false);
			this.iSourceType = _is.Read(this.iSourceType, 16, false);
			this.iPayType = _is.Read(this.iPayType, 17, false);
			this.sLogoUrl = _is.Read(this.sLogoUrl, 18, false);
			this.vDecorationPrefix = (_is.Read<List<DecorationInfo>>(this.vDecorationPrefix, 19, false) as List<DecorationInfo>);
			this.vDecorationSuffix = (_is.Read<List<DecorationInfo>>(this.vDecorationSuffix, 20, false) as List<DecorationInfo>);
			this.iScreenType = _is.Read(this.iScreenType, 21, false);
			this.tLevel = (_is.Read<NobleLevelInfo>(this.tLevel, 22, false) as NobleLevelInfo);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.sNickName, "sNickName");
			jceDisplayer.Display(this.iLevel, "iLevel");
			jceDisplayer.Display(this.sName, "sName");
			jceDisplayer.Display(this.iPet, "iPet");
			jceDisplayer.Display(this.lPid, "lPid");
			jceDisplayer.Display(this.lTid, "lTid");
			jceDisplayer.Display(this.lSid, "lSid");
			jceDisplayer.Display(this.lStartTime, "lStartTime");
			jceDisplayer.Display(this.lEndTime, "lEndTime");
			jceDisplayer.Display(this.iLeftDay, "iLeftDay");
			jceDisplayer.Display(this.iStatus, "iStatus");
			jceDisplayer.Display(this.iOpenFlag, "iOpenFlag");
			jceDisplayer.Display(this.iMonths, "iMonths");
			jceDisplayer.Display(this.sPNickName, "sPNickName");
			jceDisplayer.Display(this.lShortSid, "lShortSid");
			jceDisplayer.Display(this.iSourceType, "iSourceType");
			jceDisplayer.Display(this.iPayType, "iPayType");
			jceDisplayer.Display(this.sLogoUrl, "sLogoUrl");
			jceDisplayer.Display(this.vDecorationPrefix, "vDecorationPrefix");
			jceDisplayer.Display(this.vDecorationSuffix, "vDecorationSuffix");
			jceDisplayer.Display(this.iScreenType, "iScreenType");
			jceDisplayer.Display(this.tLevel, "tLevel");
		}

		/// <summary>
		/// Backing fields; strings start as empty text rather than null.
		/// </summary>
		private long _lUid = 0L;

		private string _sNickName = "";

		private int _iLevel = 0;

		private string _sName = "";

		private int _iPet = 0;

		private long _lPid = 0L;

		private long _lTid = 0L;

		private long _lSid = 0L;

		private long _lStartTime = 0L;

		private long _lEndTime = 0L;

		private int _iLeftDay = 0;

		private int _iStatus = 0;

		private int _iOpenFlag = 0;

		private int _iMonths = 0;

		private string _sPNickName = "";

		private long _lShortSid = 0L;

		private int _iSourceType = 0;

		private long _iPayType = 0L;

		private string _sLogoUrl = "";

		private int _iScreenType = 0;
	}
}
namespace ZENTERIX
{
	/// <summary>
	/// Request that pairs a user id under tag 0 with a map from integer keys to string values under
	/// tag 1; both start null.
	/// </summary>
	public sealed class SetYYUserInfoReq : JceStruct
	{
		public UserId tId { get; set; }

		public Dictionary<int, string> mProps { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			// The IDictionary cast selects the map overload of Write for mProps.
			_os.Write((System.Collections.IDictionary)this.mProps, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (_is.Read<UserId>(this.tId, 0, false) as UserId);
			// The as-cast leaves mProps null when the stream returns something other than a
			// Dictionary<int, string>.
			this.mProps = (_is.Read<Dictionary<int, string>>(this.mProps, 1, false) as Dictionary<int, string>);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.mProps, "mProps");
		}
	}
}
