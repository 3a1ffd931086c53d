/*
 * Defines the message bodies of a betting protocol as Jce structs, each with plain fields or
 * auto-properties and overrides of WriteTo, ReadFrom and Display. All three methods walk the same
 * fields in the same order under the same integer tags. Requests such as BetReq, BuyBetReq and
 * GetGameInfoListReq open with a UserId at tag 0 followed by lTopSid, lSubSid and lPid. Responses
 * and notices carry codes, odds, amounts and game descriptions. The types nest: GetGameInfoListRsp
 * and BatchGameInfoNotice hold GameNoticeInfoList items, which hold GameNoticeInfo items, which
 * hold GameUnitInfoV1 entries. Tags, not names, identify fields on the wire, so each tag must
 * agree between WriteTo, ReadFrom and any peer using the message.
 */
namespace ZENTERIX
{
	/// <summary>
	/// Pushes a batch of game notices together with the session identifiers and an int commission.
	/// vGameNoticeInfoList is two levels deep: each GameNoticeInfoList element wraps its own list
	/// of GameNoticeInfo entries.
	/// </summary>
	public sealed class BatchGameInfoNotice : global::Wup.Jce.JceStruct
	{
		private long _lTopSid = default(long);

		private long _lSubSid = default(long);

		private int _iCommission = default(int);

		private long _lPid = default(long);

		/// <summary>
		/// Auto-property with no initializer, so it is null on a new instance until a caller sets
		/// it or ReadFrom fills it.
		/// </summary>
		public global::System.Collections.Generic.List<GameNoticeInfoList> vGameNoticeInfoList
		{
			get;
			set;
		}

		public long lTopSid
		{
			get
			{
				return _lTopSid;
			}
			set
			{
				_lTopSid = value;
			}
		}

		public long lSubSid
		{
			get
			{
				return _lSubSid;
			}
			set
			{
				_lSubSid = value;
			}
		}

		public int iCommission
		{
			get
			{
				return _iCommission;
			}
			set
			{
				_iCommission = value;
			}
		}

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
		/// Writes tags 0 to 4 in ascending order. The (object) cast on the list makes C# pick the
		/// Write overload taking object, while the scalars use their typed overloads.
		/// </summary>
		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			_os.Write((object)vGameNoticeInfoList, 0);
			_os.Write(lTopSid, 1);
			_os.Write(lSubSid, 2);
			_os.Write(iCommission, 3);
			_os.Write(lPid, 4);
		}

		/// <summary>
		/// Reads tags 0 to 4 in the same ascending order WriteTo used. Each call gets the
		/// property's current value, the tag, and false, which marks the tag as not required; the
		/// returned value replaces the property.
		/// </summary>
		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			vGameNoticeInfoList = (global::System.Collections.Generic.List<GameNoticeInfoList>)(object)_is.Read<global::System.Collections.Generic.List<GameNoticeInfoList>>(vGameNoticeInfoList, 0, false);
			lTopSid = _is.Read(lTopSid, 1, false);
			lSubSid = _is.Read(lSubSid, 2, false);
			iCommission = _is.Read(iCommission, 3, false);
			lPid = _is.Read(lPid, 4, false);
		}

		/// <summary>
		/// Appends a readable dump of every field to the builder in tag order. _level is passed
		/// through to JceDisplayer unchanged, so nested structs can be printed deeper than their
		/// parent.
		/// </summary>
		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display(vGameNoticeInfoList, "vGameNoticeInfoList");
			_jceDisplayer.Display(lTopSid, "lTopSid");
			_jceDisplayer.Display(lSubSid, "lSubSid");
			_jceDisplayer.Display(iCommission, "iCommission");
			_jceDisplayer.Display(lPid, "lPid");
		}
	}

	/// <summary>
	/// Bet placement request. It carries the user identity and session identifiers, then the banker
	/// name, amount, odds, game unit and bet type, all as ints, and finally two strings, a token
	/// key and an order id, at tags 9 and 10.
	/// </summary>
	public sealed class BetReq : global::Wup.Jce.JceStruct
	{
		private long _lTopSid = default(long);

		private long _lSubSid = default(long);

		private long _lPid = default(long);

		/// <summary>
		/// String fields start as the empty string rather than null, so an instance whose strings
		/// were never set still writes "" at tags 4, 9 and 10.
		/// </summary>
		private string _sBankerName = "";

		private int _iBetAmount = default(int);

		private int _iBetOdds = default(int);

		private int _iGameUnitId = default(int);

		private int _iBetType = default(int);

		private string _sTokencakey = "";

		private string _sOrderId = "";

		/// <summary>
		/// Unlike the scalar fields, tId has no backing field or initializer and stays null until
		/// assigned.
		/// </summary>
		public UserId tId
		{
			get;
			set;
		}

		public long lTopSid
		{
			get
			{
				return _lTopSid;
			}
			set
			{
				_lTopSid = value;
			}
		}

		public long lSubSid
		{
			get
			{
				return _lSubSid;
			}
			set
			{
				_lSubSid = value;
			}
		}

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

		public string sBankerName
		{
			get
			{
				return _sBankerName;
			}
			set
			{
				_sBankerName = value;
			}
		}

		public int iBetAmount
		{
			get
			{
				return _iBetAmount;
			}
			set
			{
				_iBetAmount = value;
			}
		}

		public int iBetOdds
		{
			get
			{
				return _iBetOdds;
			}
			set
			{
				_iBetOdds = value;
			}
		}

		public int iGameUnitId
		{
			get
			{
				return _iGameUnitId;
			}
			set
			{
				_iGameUnitId = value;
			}
		}

		public int iBetType
		{
			get
			{
				return _iBetType;
			}
			set
			{
				_iBetType = value;
			}
		}

		public string sTokencakey
		{
			get
			{
				return _sTokencakey;
			}
			set
			{
				_sTokencakey = value;
			}
		}

		public string sOrderId
		{
			get
			{
				return _sOrderId;
			}
			set
			{
				_sOrderId = value;
			}
		}

		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			// tId is cast to JceStruct to select the struct overload of Write. The eleven fields
			// then follow at tags 0 through 10 with no gaps.
			_os.Write((global::Wup.Jce.JceStruct)tId, 0);
			_os.Write(lTopSid, 1);
			_os.Write(lSubSid, 2);
			_os.Write(lPid, 3);
			// String writes take an extra false argument that the numeric writes do not; the same
			// pattern is used for every string field in this file.
			_os.Write(sBankerName, 4, false);
			_os.Write(iBetAmount, 5);
			_os.Write(iBetOdds, 6);
			_os.Write(iGameUnitId, 7);
			_os.Write(iBetType, 8);
			_os.Write(sTokencakey, 9, false);
			_os.Write(sOrderId, 10, false);
		}

		/// <summary>
		/// Mirrors WriteTo tag for tag. Changing a tag number on one side only would make this
		/// method read a different field, or nothing, at that position.
		/// </summary>
		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			// Read<UserId> is handed the current tId, which is null on a fresh instance, along
			// with tag 0. The cast through object is applied to the returned value.
			tId = (UserId)(object)_is.Read<UserId>(tId, 0, false);
			lTopSid = _is.Read(lTopSid, 1, false);
			lSubSid = _is.Read(lSubSid, 2, false);
			lPid = _is.Read(lPid, 3, false);
			sBankerName = _is.Read(sBankerName, 4, false);
			iBetAmount = _is.Read(iBetAmount, 5, false);
			iBetOdds = _is.Read(iBetOdds, 6, false);
			iGameUnitId = _is.Read(iGameUnitId, 7, false);
			iBetType = _is.Read(iBetType, 8, false);
			sTokencakey = _is.Read(sTokencakey, 9, false);
			sOrderId = _is.Read(sOrderId, 10, false);
		}

		/// <summary>
		/// Display&lt;UserId&gt; is called with an explicit type argument for the nested struct,
		/// while the scalar and string fields use the non-generic overloads.
		/// </summary>
		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display<UserId>(tId, "tId");
			_jceDisplayer.Display(lTopSid, "lTopSid");
			_jceDisplayer.Display(lSubSid, "lSubSid");
			_jceDisplayer.Display(lPid, "lPid");
			_jceDisplayer.Display(sBankerName, "sBankerName");
			_jceDisplayer.Display(iBetAmount, "iBetAmount");
			_jceDisplayer.Display(iBetOdds, "iBetOdds");
			_jceDisplayer.Display(iGameUnitId, "iGameUnitId");
			_jceDisplayer.Display(iBetType, "iBetType");
			_jceDisplayer.Display(sTokencakey, "sTokencakey");
			_jceDisplayer.Display(sOrderId, "sOrderId");
		}
	}

	/// <summary>
	/// Result of a bet request, holding one int code at tag 0 and nothing else.
	/// </summary>
	public sealed class BetRsp : global::Wup.Jce.JceStruct
	{
		private int _iCode = default(int);

		public int iCode
		{
			get
			{
				return _iCode;
			}
			set
			{
				_iCode = value;
			}
		}

		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iCode, 0);
		}

		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			iCode = _is.Read(iCode, 0, false);
		}

		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display(iCode, "iCode");
		}
	}

	/// <summary>
	/// Request for the buy operation. It shares the UserId and session header with BetReq but
	/// continues with unit id, odds, user name, exchange amount, token key and order id. Tags are
	/// numbered per class, so tag 4 is iUnitId here but sBankerName in BetReq, and the two messages
	/// cannot be decoded as each other.
	/// </summary>
	public sealed class BuyBetReq : global::Wup.Jce.JceStruct
	{
		private long _lTopSid = default(long);

		private long _lSubSid = default(long);

		private long _lPid = default(long);

		/// <summary>
		/// Named iUnitId here, whereas BetReq and GameUnitInfoV1 use iGameUnitId for their unit
		/// field.
		/// </summary>
		private int _iUnitId = default(int);

		private int _iBetOdds = default(int);

		private string _sUserName = "";

		private int _iExchangeAmount = default(int);

		private string _sTokencakey = "";

		private string _sOrderId = "";

		public UserId tId
		{
			get;
			set;
		}

		public long lTopSid
		{
			get
			{
				return _lTopSid;
			}
			set
			{
				_lTopSid = value;
			}
		}

		public long lSubSid
		{
			get
			{
				return _lSubSid;
			}
			set
			{
				_lSubSid = value;
			}
		}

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

		public int iUnitId
		{
			get
			{
				return _iUnitId;
			}
			set
			{
				_iUnitId = value;
			}
		}

		public int iBetOdds
		{
			get
			{
				return _iBetOdds;
			}
			set
			{
				_iBetOdds = value;
			}
		}

		public string sUserName
		{
			get
			{
				return _sUserName;
			}
			set
			{
				_sUserName = value;
			}
		}

		public int iExchangeAmount
		{
			get
			{
				return _iExchangeAmount;
			}
			set
			{
				_iExchangeAmount = value;
			}
		}

		public string sTokencakey
		{
			get
			{
				return _sTokencakey;
			}
			set
			{
				_sTokencakey = value;
			}
		}

		public string sOrderId
		{
			get
			{
				return _sOrderId;
			}
			set
			{
				_sOrderId = value;
			}
		}

		/// <summary>
		/// Ten fields at tags 0 to 9: the UserId struct first, then three longs, two ints, a
		/// string, an int and two strings.
		/// </summary>
		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			_os.Write((global::Wup.Jce.JceStruct)tId, 0);
			_os.Write(lTopSid, 1);
			_os.Write(lSubSid, 2);
			_os.Write(lPid, 3);
			_os.Write(iUnitId, 4);
			_os.Write(iBetOdds, 5);
			_os.Write(sUserName, 6, false);
			_os.Write(iExchangeAmount, 7);
			_os.Write(sTokencakey, 8, false);
			_os.Write(sOrderId, 9, false);
		}

		/// <summary>
		/// Uses the same tag numbers as WriteTo, in ascending order, so the token key is read from
		/// tag 8 and the order id from tag 9.
		/// </summary>
		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			tId = (UserId)(object)_is.Read<UserId>(tId, 0, false);
			lTopSid = _is.Read(lTopSid, 1, false);
			lSubSid = _is.Read(lSubSid, 2, false);
			lPid = _is.Read(lPid, 3, false);
			iUnitId = _is.Read(iUnitId, 4, false);
			iBetOdds = _is.Read(iBetOdds, 5, false);
			sUserName = _is.Read(sUserName, 6, false);
			iExchangeAmount = _is.Read(iExchangeAmount, 7, false);
			sTokencakey = _is.Read(sTokencakey, 8, false);
			sOrderId = _is.Read(sOrderId, 9, false);
		}

		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display<UserId>(tId, "tId");
			_jceDisplayer.Display(lTopSid, "lTopSid");
			_jceDisplayer.Display(lSubSid, "lSubSid");
			_jceDisplayer.Display(lPid, "lPid");
			_jceDisplayer.Display(iUnitId, "iUnitId");
			_jceDisplayer.Display(iBetOdds, "iBetOdds");
			_jceDisplayer.Display(sUserName, "sUserName");
			_jceDisplayer.Display(iExchangeAmount, "iExchangeAmount");
			_jceDisplayer.Display(sTokencakey, "sTokencakey");
			_jceDisplayer.Display(sOrderId, "sOrderId");
		}
	}

	/// <summary>
	/// Reply to the buy request with six ints at tags 0 to 5. It holds the code, bet type and odds,
	/// then two amounts, iSuccessExchangeAmount and iFailedExchangeAmount, kept as separate fields,
	/// and finally iNestBestOdds.
	/// </summary>
	public sealed class BuyBetRsp : global::Wup.Jce.JceStruct
	{
		private int _iCode = default(int);

		private int _iBetType = default(int);

		private int _iBetOdds = default(int);

		private int _iSuccessExchangeAmount = default(int);

		private int _iFailedExchangeAmount = default(int);

		private int _iNestBestOdds = default(int);

		public int iCode
		{
			get
			{
				return _iCode;
			}
			set
			{
				_iCode = value;
			}
		}

		public int iBetType
		{
			get
			{
				return _iBetType;
			}
			set
			{
				_iBetType = value;
			}
		}

		public int iBetOdds
		{
			get
			{
				return _iBetOdds;
			}
			set
			{
				_iBetOdds = value;
			}
		}

		public int iSuccessExchangeAmount
		{
			get
			{
				return _iSuccessExchangeAmount;
			}
			set
			{
				_iSuccessExchangeAmount = value;
			}
		}

		public int iFailedExchangeAmount
		{
			get
			{
				return _iFailedExchangeAmount;
			}
			set
			{
				_iFailedExchangeAmount = value;
			}
		}

		public int iNestBestOdds
		{
			get
			{
				return _iNestBestOdds;
			}
			set
			{
				_iNestBestOdds = value;
			}
		}

		/// <summary>
		/// Every field is an int, so all six calls use the same int overload. Only the tag
		/// distinguishes them on the wire.
		/// </summary>
		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iCode, 0);
			_os.Write(iBetType, 1);
			_os.Write(iBetOdds, 2);
			_os.Write(iSuccessExchangeAmount, 3);
			_os.Write(iFailedExchangeAmount, 4);
			_os.Write(iNestBestOdds, 5);
		}

		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			iCode = _is.Read(iCode, 0, false);
			iBetType = _is.Read(iBetType, 1, false);
			iBetOdds = _is.Read(iBetOdds, 2, false);
			iSuccessExchangeAmount = _is.Read(iSuccessExchangeAmount, 3, false);
			iFailedExchangeAmount = _is.Read(iFailedExchangeAmount, 4, false);
			iNestBestOdds = _is.Read(iNestBestOdds, 5, false);
		}

		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display(iCode, "iCode");
			_jceDisplayer.Display(iBetType, "iBetType");
			_jceDisplayer.Display(iBetOdds, "iBetOdds");
			_jceDisplayer.Display(iSuccessExchangeAmount, "iSuccessExchangeAmount");
			_jceDisplayer.Display(iFailedExchangeAmount, "iFailedExchangeAmount");
			_jceDisplayer.Display(iNestBestOdds, "iNestBestOdds");
		}
	}

	/// <summary>
	/// Change notice for a single game keyed by iGameId, with an int status and the game's unit
	/// list. The session identifiers come last here, at tags 3 and 4, instead of right after a
	/// UserId as in the requests.
	/// </summary>
	public sealed class GameInfoChangeNotice : global::Wup.Jce.JceStruct
	{
		private int _iGameId = default(int);

		private int _iGameStats = default(int);

		private long _lTopSid = default(long);

		private long _lSubSid = default(long);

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

		public int iGameStats
		{
			get
			{
				return _iGameStats;
			}
			set
			{
				_iGameStats = value;
			}
		}

		/// <summary>
		/// List of GameUnitInfoV1 entries written at tag 2. It is null until set, since the
		/// auto-property has no initializer.
		/// </summary>
		public global::System.Collections.Generic.List<GameUnitInfoV1> vGameUnitInfo
		{
			get;
			set;
		}

		public long lTopSid
		{
			get
			{
				return _lTopSid;
			}
			set
			{
				_lTopSid = value;
			}
		}

		public long lSubSid
		{
			get
			{
				return _lSubSid;
			}
			set
			{
				_lSubSid = value;
			}
		}

		/// <summary>
		/// The unit list goes between the two ints and the two longs. Its (object) cast selects the
		/// object overload of Write, as with the other lists in this file.
		/// </summary>
		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iGameId, 0);
			_os.Write(iGameStats, 1);
			_os.Write((object)vGameUnitInfo, 2);
			_os.Write(lTopSid, 3);
			_os.Write(lSubSid, 4);
		}

		/// <summary>
		/// Reads tags 0 to 4 in order. The list is read through the generic Read with its element
		/// type spelled out as GameUnitInfoV1.
		/// </summary>
		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			iGameId = _is.Read(iGameId, 0, false);
			iGameStats = _is.Read(iGameStats, 1, false);
			vGameUnitInfo = (global::System.Collections.Generic.List<GameUnitInfoV1>)(object)_is.Read<global::System.Collections.Generic.List<GameUnitInfoV1>>(vGameUnitInfo, 2, false);
			lTopSid = _is.Read(lTopSid, 3, false);
			lSubSid = _is.Read(lSubSid, 4, false);
		}

		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display(iGameId, "iGameId");
			_jceDisplayer.Display(iGameStats, "iGameStats");
			_jceDisplayer.Display(vGameUnitInfo, "vGameUnitInfo");
			_jceDisplayer.Display(lTopSid, "lTopSid");
			_jceDisplayer.Display(lSubSid, "lSubSid");
		}
	}

	/// <summary>
	/// Full description of one game in fourteen fields at tags 0 to 13. It covers id, status,
	/// starter uid, name, start time and description at tags 0 to 5, and the unit list at tag 6.
	/// Starter statistics, exchange credit, bet type and two time values fill tags 7 to 13.
	/// </summary>
	public sealed class GameNoticeInfo : global::Wup.Jce.JceStruct
	{
		private int _iGameId = default(int);

		private int _iGameStats = default(int);

		private long _lGameStarterUid = default(long);

		private string _sGameName = "";

		private long _lGameStarttime = default(long);

		private string _sGameDescription = "";

		private int _iStarterTotalGames = default(int);

		private int _iStarterUncloseGames = default(int);

		private int _iStarterCreditValue = default(int);

		private int _iExchangeCredit = default(int);

		private int _iBetType = default(int);

		/// <summary>
		/// Declared as int despite its l prefix, so the property and tag 12 both carry a 32-bit
		/// value through the int overloads.
		/// </summary>
		private int _lGameBetOffTime = default(int);

		private int _iGameBetOffRetTime = default(int);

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

		public int iGameStats
		{
			get
			{
				return _iGameStats;
			}
			set
			{
				_iGameStats = value;
			}
		}

		public long lGameStarterUid
		{
			get
			{
				return _lGameStarterUid;
			}
			set
			{
				_lGameStarterUid = value;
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

		public long lGameStarttime
		{
			get
			{
				return _lGameStarttime;
			}
			set
			{
				_lGameStarttime = value;
			}
		}

		public string sGameDescription
		{
			get
			{
				return _sGameDescription;
			}
			set
			{
				_sGameDescription = value;
			}
		}

		/// <summary>
		/// Holds the same GameUnitInfoV1 type as GameInfoChangeNotice, so a unit entry has one wire
		/// layout whichever message carries it.
		/// </summary>
		public global::System.Collections.Generic.List<GameUnitInfoV1> vGameUnitInfo
		{
			get;
			set;
		}

		public int iStarterTotalGames
		{
			get
			{
				return _iStarterTotalGames;
			}
			set
			{
				_iStarterTotalGames = value;
			}
		}

		public int iStarterUncloseGames
		{
			get
			{
				return _iStarterUncloseGames;
			}
			set
			{
				_iStarterUncloseGames = value;
			}
		}

		public int iStarterCreditValue
		{
			get
			{
				return _iStarterCreditValue;
			}
			set
			{
				_iStarterCreditValue = value;
			}
		}

		public int iExchangeCredit
		{
			get
			{
				return _iExchangeCredit;
			}
			set
			{
				_iExchangeCredit = value;
			}
		}

		public int iBetType
		{
			get
			{
				return _iBetType;
			}
			set
			{
				_iBetType = value;
			}
		}

		public int lGameBetOffTime
		{
			get
			{
				return _lGameBetOffTime;
			}
			set
			{
				_lGameBetOffTime = value;
			}
		}

		public int iGameBetOffRetTime
		{
			get
			{
				return _iGameBetOffRetTime;
			}
			set
			{
				_iGameBetOffRetTime = value;
			}
		}

		/// <summary>
		/// Fourteen writes in tag order. Strings use the three-argument form and the unit list uses
		/// the object overload.
		/// </summary>
		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iGameId, 0);
			_os.Write(iGameStats, 1);
			_os.Write(lGameStarterUid, 2);
			_os.Write(sGameName, 3, false);
			_os.Write(lGameStarttime, 4);
			_os.Write(sGameDescription, 5, false);
			_os.Write((object)vGameUnitInfo, 6);
			_os.Write(iStarterTotalGames, 7);
			_os.Write(iStarterUncloseGames, 8);
			_os.Write(iStarterCreditValue, 9);
			_os.Write(iExchangeCredit, 10);
			_os.Write(iBetType, 11);
			_os.Write(lGameBetOffTime, 12);
			_os.Write(iGameBetOffRetTime, 13);
		}

		/// <summary>
		/// Reads the fourteen tags back in ascending order. lGameStarterUid and lGameStarttime come
		/// back through the long overload, lGameBetOffTime through the int overload.
		/// </summary>
		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			iGameId = _is.Read(iGameId, 0, false);
			iGameStats = _is.Read(iGameStats, 1, false);
			lGameStarterUid = _is.Read(lGameStarterUid, 2, false);
			sGameName = _is.Read(sGameName, 3, false);
			lGameStarttime = _is.Read(lGameStarttime, 4, false);
			sGameDescription = _is.Read(sGameDescription, 5, false);
			vGameUnitInfo = (global::System.Collections.Generic.List<GameUnitInfoV1>)(object)_is.Read<global::System.Collections.Generic.List<GameUnitInfoV1>>(vGameUnitInfo, 6, false);
			iStarterTotalGames = _is.Read(iStarterTotalGames, 7, false);
			iStarterUncloseGames = _is.Read(iStarterUncloseGames, 8, false);
			iStarterCreditValue = _is.Read(iStarterCreditValue, 9, false);
			iExchangeCredit = _is.Read(iExchangeCredit, 10, false);
			iBetType = _is.Read(iBetType, 11, false);
			lGameBetOffTime = _is.Read(lGameBetOffTime, 12, false);
			iGameBetOffRetTime = _is.Read(iGameBetOffRetTime, 13, false);
		}

		/// <summary>
		/// Prints all fourteen fields in tag order, including the nested unit list, which
		/// JceDisplayer renders from the list value.
		/// </summary>
		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display(iGameId, "iGameId");
			_jceDisplayer.Display(iGameStats, "iGameStats");
			_jceDisplayer.Display(lGameStarterUid, "lGameStarterUid");
			_jceDisplayer.Display(sGameName, "sGameName");
			_jceDisplayer.Display(lGameStarttime, "lGameStarttime");
			_jceDisplayer.Display(sGameDescription, "sGameDescription");
			_jceDisplayer.Display(vGameUnitInfo, "vGameUnitInfo");
			_jceDisplayer.Display(iStarterTotalGames, "iStarterTotalGames");
			_jceDisplayer.Display(iStarterUncloseGames, "iStarterUncloseGames");
			_jceDisplayer.Display(iStarterCreditValue, "iStarterCreditValue");
			_jceDisplayer.Display(iExchangeCredit, "iExchangeCredit");
			_jceDisplayer.Display(iBetType, "iBetType");
			_jceDisplayer.Display(lGameBetOffTime, "lGameBetOffTime");
			_jceDisplayer.Display(iGameBetOffRetTime, "iGameBetOffRetTime");
		}
	}

	/// <summary>
	/// Wraps one list of GameNoticeInfo at tag 0. The wrapper lets BatchGameInfoNotice and
	/// GetGameInfoListRsp carry a list whose elements are themselves lists.
	/// </summary>
	public sealed class GameNoticeInfoList : global::Wup.Jce.JceStruct
	{
		public global::System.Collections.Generic.List<GameNoticeInfo> vGameNoticeInfo
		{
			get;
			set;
		}

		/// <summary>
		/// Writes only the wrapped list. A GameNoticeInfoList with a null list still goes through
		/// this single call.
		/// </summary>
		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			_os.Write((object)vGameNoticeInfo, 0);
		}

		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			vGameNoticeInfo = (global::System.Collections.Generic.List<GameNoticeInfo>)(object)_is.Read<global::System.Collections.Generic.List<GameNoticeInfo>>(vGameNoticeInfo, 0, false);
		}

		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display(vGameNoticeInfo, "vGameNoticeInfo");
		}
	}

	/// <summary>
	/// Settlement result for a game. It holds the unit names as plain strings, the winning unit id,
	/// income figures, a game time, a list of MyBetInfo and the game id. Bet income travels twice,
	/// as iBetIncome, an int at tag 2, and as lBetIncome, a long at tag 7; nothing here derives one
	/// from the other.
	/// </summary>
	public sealed class GameSettlementNotice : global::Wup.Jce.JceStruct
	{
		private int _iWinnerUnitId = default(int);

		private int _iBetIncome = default(int);

		private int _iBuyIncome = default(int);

		private long _lGameTime = default(long);

		private int _iGameId = default(int);

		private long _lBetIncome = default(long);

		/// <summary>
		/// Plain string list at tag 0, unlike the other lists in this file, which hold structs.
		/// </summary>
		public global::System.Collections.Generic.List<string> vGameUnitNames
		{
			get;
			set;
		}

		public int iWinnerUnitId
		{
			get
			{
				return _iWinnerUnitId;
			}
			set
			{
				_iWinnerUnitId = value;
			}
		}

		public int iBetIncome
		{
			get
			{
				return _iBetIncome;
			}
			set
			{
				_iBetIncome = value;
			}
		}

		public int iBuyIncome
		{
			get
			{
				return _iBuyIncome;
			}
			set
			{
				_iBuyIncome = value;
			}
		}

		public long lGameTime
		{
			get
			{
				return _lGameTime;
			}
			set
			{
				_lGameTime = value;
			}
		}

		/// <summary>
		/// List of MyBetInfo structs at tag 5, null until assigned.
		/// </summary>
		public global::System.Collections.Generic.List<MyBetInfo> vMyInfoList
		{
			get;
			set;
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

		public long lBetIncome
		{
			get
			{
				return _lBetIncome;
			}
			set
			{
				_lBetIncome = value;
			}
		}

		/// <summary>
		/// Eight tags from 0 to 7. The two lists sit at 0 and 5, with ints and the long game time
		/// between them.
		/// </summary>
		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			_os.Write((object)vGameUnitNames, 0);
			_os.Write(iWinnerUnitId, 1);
			_os.Write(iBetIncome, 2);
			_os.Write(iBuyIncome, 3);
			_os.Write(lGameTime, 4);
			_os.Write((object)vMyInfoList, 5);
			_os.Write(iGameId, 6);
			_os.Write(lBetIncome, 7);
		}

		/// <summary>
		/// Each read assigns its property directly, so iBetIncome and lBetIncome are filled from
		/// their own tags, 2 and 7, independently.
		/// </summary>
		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			vGameUnitNames = (global::System.Collections.Generic.List<string>)(object)_is.Read<global::System.Collections.Generic.List<string>>(vGameUnitNames, 0, false);
			iWinnerUnitId = _is.Read(iWinnerUnitId, 1, false);
			iBetIncome = _is.Read(iBetIncome, 2, false);
			iBuyIncome = _is.Read(iBuyIncome, 3, false);
			lGameTime = _is.Read(lGameTime, 4, false);
			vMyInfoList = (global::System.Collections.Generic.List<MyBetInfo>)(object)_is.Read<global::System.Collections.Generic.List<MyBetInfo>>(vMyInfoList, 5, false);
			iGameId = _is.Read(iGameId, 6, false);
			lBetIncome = _is.Read(lBetIncome, 7, false);
		}

		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display(vGameUnitNames, "vGameUnitNames");
			_jceDisplayer.Display(iWinnerUnitId, "iWinnerUnitId");
			_jceDisplayer.Display(iBetIncome, "iBetIncome");
			_jceDisplayer.Display(iBuyIncome, "iBuyIncome");
			_jceDisplayer.Display(lGameTime, "lGameTime");
			_jceDisplayer.Display(vMyInfoList, "vMyInfoList");
			_jceDisplayer.Display(iGameId, "iGameId");
			_jceDisplayer.Display(lBetIncome, "lBetIncome");
		}
	}

	/// <summary>
	/// One unit in a game: id, name, odds and an exchange amount held twice, as an int at tag 3 and
	/// as a long at tag 4. The two amount fields are stored and serialized separately, so setting
	/// one leaves the other unchanged.
	/// </summary>
	public sealed class GameUnitInfoV1 : global::Wup.Jce.JceStruct
	{
		private int _iGameUnitId = default(int);

		private string _sGameUnitName = "";

		private int _iBetOdds = default(int);

		private int _iBetExchangeAmount = default(int);

		/// <summary>
		/// Long counterpart of _iBetExchangeAmount. It has its own backing field and tag, and no
		/// code here copies between them.
		/// </summary>
		private long _lBetExchangeAmount = default(long);

		public int iGameUnitId
		{
			get
			{
				return _iGameUnitId;
			}
			set
			{
				_iGameUnitId = value;
			}
		}

		public string sGameUnitName
		{
			get
			{
				return _sGameUnitName;
			}
			set
			{
				_sGameUnitName = value;
			}
		}

		public int iBetOdds
		{
			get
			{
				return _iBetOdds;
			}
			set
			{
				_iBetOdds = value;
			}
		}

		public int iBetExchangeAmount
		{
			get
			{
				return _iBetExchangeAmount;
			}
			set
			{
				_iBetExchangeAmount = value;
			}
		}

		public long lBetExchangeAmount
		{
			get
			{
				return _lBetExchangeAmount;
			}
			set
			{
				_lBetExchangeAmount = value;
			}
		}

		/// <summary>
		/// Five tags, 0 to 4. The name at tag 1 is the only string; both amount fields are written
		/// whatever their values.
		/// </summary>
		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iGameUnitId, 0);
			_os.Write(sGameUnitName, 1, false);
			_os.Write(iBetOdds, 2);
			_os.Write(iBetExchangeAmount, 3);
			_os.Write(lBetExchangeAmount, 4);
		}

		/// <summary>
		/// Reads the same five tags in order. The long amount at tag 4 goes through the long
		/// overload, the int amount at tag 3 through the int overload.
		/// </summary>
		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			iGameUnitId = _is.Read(iGameUnitId, 0, false);
			sGameUnitName = _is.Read(sGameUnitName, 1, false);
			iBetOdds = _is.Read(iBetOdds, 2, false);
			iBetExchangeAmount = _is.Read(iBetExchangeAmount, 3, false);
			lBetExchangeAmount = _is.Read(lBetExchangeAmount, 4, false);
		}

		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display(iGameUnitId, "iGameUnitId");
			_jceDisplayer.Display(sGameUnitName, "sGameUnitName");
			_jceDisplayer.Display(iBetOdds, "iBetOdds");
			_jceDisplayer.Display(iBetExchangeAmount, "iBetExchangeAmount");
			_jceDisplayer.Display(lBetExchangeAmount, "lBetExchangeAmount");
		}
	}

	/// <summary>
	/// Request for the game list. It carries only the user identity and the three session
	/// identifiers, at tags 0 to 3, with the same header layout as BetReq and BuyBetReq.
	/// </summary>
	public sealed class GetGameInfoListReq : global::Wup.Jce.JceStruct
	{
		private long _lTopSid = default(long);

		private long _lSubSid = default(long);

		private long _lPid = default(long);

		public UserId tId
		{
			get;
			set;
		}

		public long lTopSid
		{
			get
			{
				return _lTopSid;
			}
			set
			{
				_lTopSid = value;
			}
		}

		public long lSubSid
		{
			get
			{
				return _lSubSid;
			}
			set
			{
				_lSubSid = value;
			}
		}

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
		/// tId goes out at tag 0 through the JceStruct overload, followed by the three longs at
		/// tags 1, 2 and 3.
		/// </summary>
		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			_os.Write((global::Wup.Jce.JceStruct)tId, 0);
			_os.Write(lTopSid, 1);
			_os.Write(lSubSid, 2);
			_os.Write(lPid, 3);
		}

		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			tId = (UserId)(object)_is.Read<UserId>(tId, 0, false);
			lTopSid = _is.Read(lTopSid, 1, false);
			lSubSid = _is.Read(lSubSid, 2, false);
			lPid = _is.Read(lPid, 3, false);
		}

		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display<UserId>(tId, "tId");
			_jceDisplayer.Display(lTopSid, "lTopSid");
			_jceDisplayer.Display(lSubSid, "lSubSid");
			_jceDisplayer.Display(lPid, "lPid");
		}
	}

	/// <summary>
	/// Answer to GetGameInfoListReq. It returns the same two-level list type as BatchGameInfoNotice
	/// plus iCommission. Here the commission sits at tag 1, whereas the notice places it at tag 3
	/// after lTopSid and lSubSid.
	/// </summary>
	public sealed class GetGameInfoListRsp : global::Wup.Jce.JceStruct
	{
		private int _iCommission = default(int);

		public global::System.Collections.Generic.List<GameNoticeInfoList> vGameNoticeInfoList
		{
			get;
			set;
		}

		public int iCommission
		{
			get
			{
				return _iCommission;
			}
			set
			{
				_iCommission = value;
			}
		}

		/// <summary>
		/// Writes the nested list at tag 0 and the commission at tag 1. Each inner
		/// GameNoticeInfoList and GameNoticeInfo is written through its own WriteTo.
		/// </summary>
		public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
		{
			_os.Write((object)vGameNoticeInfoList, 0);
			_os.Write(iCommission, 1);
		}

		/// <summary>
		/// Reads the list back as List&lt;GameNoticeInfoList&gt;, then the commission from tag 1.
		/// </summary>
		public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
		{
			vGameNoticeInfoList = (global::System.Collections.Generic.List<GameNoticeInfoList>)(object)_is.Read<global::System.Collections.Generic.List<GameNoticeInfoList>>(vGameNoticeInfoList, 0, false);
			iCommission = _is.Read(iCommission, 1, false);
		}

		public override void Display(global::System.Text.StringBuilder _os, int _level)
		{
			global::Wup.Jce.JceDisplayer _jceDisplayer = new global::Wup.Jce.JceDisplayer(_os, _level);
			_jceDisplayer.Display(vGameNoticeInfoList, "vGameNoticeInfoList");
			_jceDisplayer.Display(iCommission, "iCommission");
		}
	}
}
